using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.Entities;

namespace Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.ConfigurationRules;

/// <summary>
/// Reusable metadata for the UI, configuration defaults and examples.
/// </summary>
public interface IConfigurationRuleMetadata
{
    /// <summary>
    /// Stable key representing a concrete rule implementation in defaults configuration.
    /// Built-in rules use the key without a namespace, e.g. <c>MissingPkce</c>; rules delivered by an
    /// installation are namespaced, e.g. <c>Skoruba.MinPasswordLength</c>, so that they cannot
    /// collide with a built-in rule - see <see cref="ConfigurationRuleKeys"/>.
    /// </summary>
    string Key { get; }

    /// <summary>
    /// Where the rule can be applied.
    /// </summary>
    ConfigurationResourceType ResourceType { get; }

    /// <summary>
    /// Display name shown in the UI.
    /// </summary>
    string DisplayName { get; }

    /// <summary>
    /// Longer description shown in the UI.
    /// </summary>
    string Description { get; }

    /// <summary>
    /// User-configurable parameters shown in the rule configuration UI.
    /// </summary>
    IReadOnlyList<ConfigurationRuleParameter> Parameters { get; }

    /// <summary>
    /// Full default JSON object for the rule type.
    /// </summary>
    string DefaultConfiguration { get; }

    /// <summary>
    /// Full example JSON object shown in UI badge.
    /// </summary>
    string ExampleConfiguration { get; }

    /// <summary>
    /// Default message template for the issue summary.
    /// </summary>
    string DefaultMessageTemplate { get; }

    /// <summary>
    /// Default fix description shown in the issue details.
    /// </summary>
    string DefaultFixDescription { get; }
}
