// Stand-in for the ApiScope entity of the Duende.IdentityServer.EntityFramework.Storage package,
// which needs a paid licence and is not served: only the members the project reads.
namespace Duende.IdentityServer.EntityFramework.Entities;

/// <summary>
/// Stand-in for the persisted ApiScope entity.
/// </summary>
public class ApiScope
{
}
