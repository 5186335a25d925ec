// Stand-in for the Client entity of the Duende.IdentityServer.EntityFramework.Storage package,
// which needs a paid licence and is not served: only the members the project reads.
namespace Duende.IdentityServer.EntityFramework.Entities;

/// <summary>
/// Stand-in for the persisted Client entity.
/// </summary>
public class Client
{
    /// <summary>
    /// The client's identifier.
    /// </summary>
    public string ClientId { get; set; }
}
