using System;

namespace Welririx.Core.Attributes
{
	/// <summary>
	/// Marks how far a component's property or method is shown to clients.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
	public sealed class ClientVisibility : Attribute
	{
		/// <summary>
		/// The visibility levels the components name; they combine with |.
		/// </summary>
		[Flags]
		public enum VisibilityLevel
		{
			None = 0,
			All = 1,
			Public = 2,
			Semipublic = 4,
			Private = 8,
			Hidden = 16,
			Internal = 32,
			InternalOnly = 64,
			Internal_Use_Only = 128,
			Server = 256,
			ServerOnly = 512,
			Both = 1024,
			Component = 2048,
			Render = 4096,
			Advanced = 8192,
			Controlled = 16384,
			Serializable = 32768,
			NonSerializable = 65536,
			XmlSerializable = 131072
		}

		private readonly VisibilityLevel _level;

		/// <summary>
		/// Marks the member with the given visibility.
		/// </summary>
		public ClientVisibility(ClientVisibility.VisibilityLevel level)
		{
			_level = level;
		}

		/// <summary>
		/// The member's visibility.
		/// </summary>
		public VisibilityLevel Level
		{
			get
			{
				return _level;
			}
		}
	}
}
