using Duende.IdentityServer.EntityFramework.Entities;

namespace Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.ConfigurationRules;

/// <summary>
/// Context containing data that can be changed within configuration validation rules.
/// </summary>
public class ValidationContext
{
    /// <summary>
    /// Each list starts empty rather than null, so rules can iterate unless a caller assigns null.
    /// </summary>
    public List<Client> Clients { get; set; } = [];

    public List<ApiScope> ApiScopes { get; set; } = [];

    public List<ApiResource> ApiResources { get; set; } = [];

    public List<IdentityResource> IdentityResources { get; set; } = [];
}
