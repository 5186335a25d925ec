namespace Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.Entities;

/// <summary>
/// Severity of a configuration issue.
/// </summary>
public enum ConfigurationIssueType
{
    /// <summary>
    /// Values run 0 to 2 in declared order, not by severity. ConfigurationIssueTypeView repeats
    /// this order.
    /// </summary>
    Warning,
    Recommendation,
    Error,
}
