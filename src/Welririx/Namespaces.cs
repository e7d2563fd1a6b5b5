// Namespaces that the module's code names only in `using` lines and that nothing in this project provides:
// they are declared empty so that those lines compile.
// Mind that each one hides a same-named type for code inside its parent namespace: inside Welririx.Core.*,
// write System.Environment (not Environment), and inside Welririx.*, System.Diagnostics.Process (not Process).

namespace Welririx.Constants.Messages { }
namespace Welririx.Core.Cache { }
namespace Welririx.Core.Configuration { }
namespace Welririx.Core.Conversion { }
namespace Welririx.Core.CoreConversion { }
namespace Welririx.Core.Data.DBAccess { }
namespace Welririx.Core.Data.Debugging { }
namespace Welririx.Core.Data.Operations { }
namespace Welririx.Core.Data.Query { }
namespace Welririx.Core.Environment { }
namespace Welririx.Core.ExceptionHandling { }
namespace Welririx.Core.Exceptions { }
namespace Welririx.Core.Localization { }
namespace Welririx.Core.Logging { }
namespace Welririx.Core.Profile { }
namespace Welririx.Core.Security.Cryptography { }
namespace Welririx.Core.Security.Principal { }
namespace Welririx.Core.Service { }
namespace Welririx.Core.Utility { }
namespace Welririx.Core.Validations { }
namespace Welririx.Process { }
namespace Welririx.Server { }
namespace Welririx.UnicodeTransformations { }
namespace Welririx.Utilities { }
