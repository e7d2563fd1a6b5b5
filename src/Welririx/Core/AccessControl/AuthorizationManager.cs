/*
 * Holds one user's permissions as two bit sets split at access ID 1,000,000. IDs below it are
 * system rights stored at their own index, and IDs at or above it are agency rights stored at the
 * ID minus 1,000,000. Create builds the instance and runs Initialize, which first sizes both bit
 * sets from the largest IDs in the access items table. It then reads the distinct access IDs
 * granted through the user's roles and sets their bits. HasAccess then answers lookups from
 * memory, and Create returns a null manager when any step fails.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using Welririx.Core;
using Welririx.Core.Conversion;
using Welririx.Core.Data;
using Welririx.Core.Data.Engine;

namespace Welririx.Core.AccessControl
{
    class AuthorizationManager
    {
        /// <summary>
        /// Number of bits added at a time when a granted ID lies beyond the current array length.
        /// </summary>
        private const int GrowthSize = 100;
        /// <summary>
        /// Boundary between the two ID ranges: ID 1000042 is agency bit 42, while ID 999999 is
        /// system bit 999999.
        /// </summary>
        private const int AgencyThreshold = 1000000;

        private BitArray _systemPermissions;
        private BitArray _agencyPermissions;
        private CDBProvider _provider;
        private int _userKey;

        private AuthorizationManager(CDBProvider provider, int userKey)
        {
            _provider = provider;
            _userKey = userKey;
        }

        private Result Initialize()
        {
            Result result;
            IDataReader reader = null;
            int maxSystemAccessId;
            int maxAgencyAccessId;

            ////////////////////////////////////////////////////////////
            // Load Maximum Access IDs
            ////////////////////////////////////////////////////////////
            result = LoadMaxAccessIds(out maxSystemAccessId, out maxAgencyAccessId);
            // When no agency IDs exist, or the max query failed, the computed size is zero or
            // negative (a highest ID of 250 gives 251 - 1000000). BitArray rejects a negative
            // length, so the size is forced to 1.
            if (maxAgencyAccessId <= 0)
            {
                maxAgencyAccessId = 1;
            }

            if (result.IsSuccess)
            {
                ////////////////////////////////////////////////////////////
                // Initialize bit arrays for system and agency-specific. 
                // Index 0 is a special case and never used.
                ////////////////////////////////////////////////////////////
                _systemPermissions = new BitArray(maxSystemAccessId);
                _agencyPermissions = new BitArray(maxAgencyAccessId);
                // System bit 0 starts true, so HasAccess(0) returns true for every user, while
                // agency bit 0 (ID 1000000) starts false until granted.
                _systemPermissions[0] = true;
                _agencyPermissions[0] = false;

                ////////////////////////////////////////////////////////////
                // Load Permissions
                ////////////////////////////////////////////////////////////
                try
                {
                    // The finally block closes the reader whether loading succeeds, fails or
                    // throws.
                    result = CreatePermissionsReader(out reader);
                    if (result.IsSuccess)
                    {
                        result = SetPermissionsFromReader(reader);
                    }
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
            }

            return result;
        }

        public static Result Create(out AuthorizationManager manager, CDBProvider provider, int userKey)
        {
            manager = new AuthorizationManager(provider, userKey);
            Result result = manager.Initialize();
            if (!result.IsSuccess)
            {
                manager = null;
            }
            return result;
        }
 
        private Result CreatePermissionsReader(out IDataReader reader)
        {
            Result result = Result.Success;
            IDataEngine engine;
            // DISTINCT and ORDER BY return each granted access ID once, in ascending order, across
            // all of the user's roles.
            String sql = "SELECT DISTINCT rr.accessid FROM core_accesscontrol.rolerights rr " +
                         "JOIN core_accesscontrol.roleusers ru ON (rr.rolekey = ru.rolekey) " +
                         "WHERE ru.usrkey = " + _userKey +
                         " ORDER BY rr.accessid";
            
            reader = null;
            result = DataFactory.GetInstance().GetEngine(_provider, out engine);
            if (result.IsSuccess)
            {
                result = engine.CreateDataReader(sql, ref reader);
                engine.Dispose();
            }
            return result;
        }

        private Result SetPermissionsFromReader(IDataReader reader)
        {
            Result result = Result.Success;
            while (reader.Read())
            {
                int accessId = Converter.ConvertToInt32(reader.GetValue(0));

                // Each ID is routed to the system or agency set by the threshold, and agency IDs
                // are shifted down to a zero-based index.
                if (accessId < AgencyThreshold)
                {
                    result = SetPermission(accessId, _systemPermissions);
                }
                else
                {
                    accessId -= AgencyThreshold;
                    result = SetPermission(accessId, _agencyPermissions);
                }
            }
            // SetPermission only returns success, so the loop always ends with a successful
            // result.
            return result;
        }

        private Result SetPermission(int accessId, BitArray permissions)
        {
            Result result = Result.Success;

            // Grows in steps of 100 until the index fits; for example, length 251 and ID 400 grow
            // to 351, then 451.
            while (accessId >= permissions.Length) 
            {
                permissions.Length += GrowthSize;
            }

            // Set Bit
            permissions[accessId] = true;
            return result;
        }

        public Result LoadMaxAccessIds(out int maxSystemAccessId, out int maxAgencyAccessId)
        {
            maxAgencyAccessId = -1;
            // The agency maximum is queried only after the system maximum succeeds; otherwise it
            // stays -1.
            Result result = GetMaxAccessId(true, out maxSystemAccessId);
            if (result.IsSuccess)
            {
                result = GetMaxAccessId(false, out maxAgencyAccessId);
            }
            return result;
        }

        private Result GetMaxAccessId(bool systemAccess, out int maxAccessId)
        {
            maxAccessId = -1;
            Result result = Result.Success;
            IDataEngine engine;
            Object maxIDObj;
            StringBuilder sql = new StringBuilder();

            sql.Append("SELECT MAX(accessid) FROM core_accesscontrol.accessitems");
            if (systemAccess)
            {
                sql.Append(" WHERE accessid < ");
                sql.Append(AgencyThreshold);
            }

            DBStmtAndAll dbStmt = new DBStmtAndAll(sql.ToString());

            result = DataFactory.GetInstance().GetEngine(_provider, out engine);
            if (result.IsSuccess)
            {
                result = engine.ExecuteScalar(dbStmt, out maxIDObj);
                engine.Dispose();

                if (result.IsSuccess)
                {
                    // Adding 1 turns the highest ID into an array length, so MAX 250 gives length
                    // 251 and index 250 fits.
                    maxAccessId = _provider.GetInt(maxIDObj) + 1;
                }
            }

            // The agency maximum is shifted into the zero-based agency range, even when the query
            // failed and the value is still -1.
            if (false == systemAccess)
            {
                maxAccessId = maxAccessId - AgencyThreshold;
            }

            return result;
        }

        /// <summary>
        /// Uses the same split as loading: system IDs are checked directly, and agency IDs are
        /// checked after subtracting the threshold.
        /// </summary>
        public bool HasAccess(int accessId)
        {
            bool hasAccess = false;
            if (accessId < AgencyThreshold)
            {
                //
                // Below the agency threshold, use system access id.
                //
                hasAccess = CheckBitArrayFlag(_systemPermissions, accessId);
            }
            else
            {
                //
                // Outside of agency threshold, convert
                // to agency-specific access id offset.
                //
                accessId -= AgencyThreshold;

                //
                // Check existence in agency access range.
                //
                hasAccess = CheckBitArrayFlag(_agencyPermissions, accessId);
            }
            return hasAccess;
        }

        private static bool CheckBitArrayFlag(BitArray bitArray, int accessId)
        {
            // Negative indices and IDs past the array length return false instead of throwing.
            bool hasAccess = false;

            //
            // Ensure Value is within valid range.
            //
            if ((accessId >= 0) && (accessId < bitArray.Length))
            {
                hasAccess = bitArray[accessId];
            }

            return hasAccess;
        }
    }
}
