/*
 * Saves, updates and deletes an Alias under an appId, and each call returns an int.
 */
using MobileService.Model.Entity;

namespace MobileService.Model.Repository
{
    public interface IAliasRepository
    {
        int Save(string appId, Alias obj);
        int Update(string appId, Alias obj);
        int Delete(string appId, Alias obj);
    }
}
