using System.ComponentModel.DataAnnotations;
using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.ConfigurationRules;

namespace Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.Entities;

/// <summary>
/// A configured validation rule, the row of the rule table.
/// </summary>
public class ConfigurationRule
{
    /// <summary>
    /// Primary key.
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// The rule key, see <see cref="ConfigurationRuleKeys"/>.
    /// </summary>
    [MaxLength(ConfigurationRuleKeys.MaxLength)]
    public string RuleType { get; set; }

    /// <summary>
    /// The rule's JSON configuration.
    /// </summary>
    public string Configuration { get; set; }

    /// <summary>
    /// Template for the issue summary.
    /// </summary>
    public string MessageTemplate { get; set; }

    /// <summary>
    /// Fix description shown in the issue details.
    /// </summary>
    public string FixDescription { get; set; }

    /// <summary>
    /// Severity of the issues the rule reports.
    /// </summary>
    public ConfigurationIssueType IssueType { get; set; }
}
