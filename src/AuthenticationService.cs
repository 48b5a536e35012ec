/*
 * Holds the signed-in user's session data, answers permission checks against it and writes audit
 * records through the web API client. The five permission checks share one rule: allow unless the
 * user's permission list has an entry for the entity whose matching flag is false. They also allow
 * when the list is null or empty, or when the check throws. Audit posts a record only when the
 * user's settings have auditing on.
 */
using NorroLor;
using DorleVo.Data.Enums;

namespace Dorrimex.Maui
{
    public static class AuthenticationService
    {
        /// <summary>
        /// UniqueLocation and Audit need this to be set. UniqueLocation reads it without a null
        /// check, while the permission checks accept null.
        /// </summary>
        public static AuthenticationResponseDTO AuthenticatedUser { get; set; }
        public static AppointmentColorSource? AppointmentColorSource { get; set; }
        public static WeekStartDay? WeekStartDay { get; set; }
        public static TaxCalculation? TaxCalculation { get; set; }

        public static bool UniqueLocation()
        {
            // A null Locations list makes the comparison false, so a user with no location list
            // counts as having a single location.
            if (AuthenticatedUser.Locations?.Count > 1)
            {
                return false;
            }
            return true;
        }

        public static bool View(EntityEnum entity)
        {
            try
            {
                if (AuthenticatedUser?.Permissions?.Count > 0)
                {
                    // Example: with permissions [{Entity=3, View=false}], View on entity 3 returns
                    // false, while entity 4, which has no entry, returns true.
                    return !AuthenticatedUser.Permissions.Any(p => p.Entity == (int)entity && p.View == false);
                }
                return true;
            }
            catch
            {
                return true;
            }
        }
        public static bool Create(EntityEnum entity)
        {
            try
            {
                if (AuthenticatedUser?.Permissions?.Count > 0)
                {
                    return !AuthenticatedUser.Permissions.Any(p => p.Entity == (int)entity && p.Create == false);
                }
                return true;
            }
            catch
            {
                return true;
            }
        }
        public static bool Update(EntityEnum entity)
        {
            try
            {
                if (AuthenticatedUser?.Permissions?.Count > 0)
                {
                    return !AuthenticatedUser.Permissions.Any(p => p.Entity == (int)entity && p.Update == false);
                }
                return true;
            }
            catch
            {
                return true;
            }
        }
        public static bool Delete(EntityEnum entity)
        {
            try
            {
                if (AuthenticatedUser?.Permissions?.Count > 0)
                {
                    return !AuthenticatedUser.Permissions.Any(p => p.Entity == (int)entity && p.Delete == false);
                }
                return true;
            }
            catch
            {
                return true;
            }
        }
        public static bool Export(EntityEnum entity)
        {
            try
            {
                if (AuthenticatedUser?.Permissions?.Count > 0)
                {
                    return !AuthenticatedUser.Permissions.Any(p => p.Entity == (int)entity && p.Export == false);
                }
                return true;
            }
            catch
            {
                return true;
            }
        }
        public static async Task<bool> Audit(string entity, int auditEvent, Guid? oid, string note = "")
        {
            try
            {
                // With auditing off nothing is posted and the result is still true. False means
                // only that an exception occurred, such as a null user or settings object or a
                // failed post.
                if (AuthenticatedUser.Settings.Audit == true)
                {
                    // Date is local time and RecordedOn is UTC. Each record gets a new Oid and is
                    // always tagged as a desktop device.
                    NorroLor.Audit a = new NorroLor.Audit
                    {
                        Date = DateTime.Now,
                        Staff = AuthenticatedUser.Oid,
                        Entity = entity,
                        AuditEvent = auditEvent,
                        Note = note,
                        Company = AuthenticatedUser.Company,
                        ObjectOid = oid,
                        DeviceType = (int)DeviceTypeEnum.Desktop,
                        Oid = Guid.NewGuid(),
                        RecordedOn = DateTime.UtcNow,
                        Operation = (int)OperationEnum.None,
                        IsActive = true
                    };
                    await WebApiService.Client.PostAuditAsync(a);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
