/*
 * Three maintenance states a license service reports: valid, expired, uncontracted.
 */
namespace Runtime
{
    public enum HathorMaintenanceState
    {
        Valid,
        Expired,
        Uncontracted
    }
}
