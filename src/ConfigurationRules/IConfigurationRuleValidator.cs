using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.Entities;

namespace Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.ConfigurationRules;

/// <summary>
/// Implemented by the type a descriptor names. The severity arrives as issueType instead of being
/// fixed by the rule.
/// </summary>
public interface IConfigurationRuleValidator
{
    /// <summary>
    /// Validates configuration against the resources captured in <paramref name="context"/>.
    /// </summary>
    List<ConfigurationIssueView> ValidateWithContext(ValidationContext context, string configuration, string messageTemplate, string fixDescriptionTemplate, ConfigurationIssueTypeView issueType);
}
