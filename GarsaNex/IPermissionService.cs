/*
 * Contract for requesting and checking storage permission and access.
 */
using System.Threading.Tasks;

public interface IPermissionService
{
    Task<bool> RequestStoragePermissions();
    bool CheckStorageAccess();
    void RequestStorageAccess();
}
