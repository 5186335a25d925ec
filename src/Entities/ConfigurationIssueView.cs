namespace Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.Entities;

/// <summary>
/// Display model for one configuration issue found by a validator.
/// </summary>
public class ConfigurationIssueView
{
    /// <summary>
    /// Type of the resource the issue is about.
    /// </summary>
    public ConfigurationResourceType ResourceType { get; set; }

    /// <summary>
    /// Name of the resource the issue is about.
    /// </summary>
    public string ResourceName { get; set; }

    /// <summary>
    /// Severity of the issue.
    /// </summary>
    public ConfigurationIssueTypeView IssueType { get; set; }

    /// <summary>
    /// Issue summary, from the message template.
    /// </summary>
    public string Message { get; set; }

    /// <summary>
    /// How to fix the issue, from the fix description template.
    /// </summary>
    public string FixDescription { get; set; }
}
