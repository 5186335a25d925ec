namespace Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.Entities;

/// <summary>
/// Display model for a configuration issue severity, as <see cref="ConfigurationIssueType"/>.
/// </summary>
public enum ConfigurationIssueTypeView
{
    /// <summary>
    /// This keeps the same order as ConfigurationIssueType, so a numeric cast maps each member to
    /// its namesake.
    /// </summary>
    Warning,
    Recommendation,
    Error,
}
