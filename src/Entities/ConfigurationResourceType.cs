namespace Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.Entities;

/// <summary>
/// Resource type that can be validated by configuration rules.
/// </summary>
public enum ConfigurationResourceType
{
    /// <summary>
    /// A client.
    /// </summary>
    Client,
    /// <summary>
    /// An identity resource.
    /// </summary>
    IdentityResource,
    /// <summary>
    /// An API resource.
    /// </summary>
    ApiResource,
    /// <summary>
    /// An API scope.
    /// </summary>
    ApiScope,
}
