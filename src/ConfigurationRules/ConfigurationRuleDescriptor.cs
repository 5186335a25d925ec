using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.Entities;

namespace Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.ConfigurationRules;

/// <summary>
/// A validation rule known to the registry, described without the rule implementation's
/// constructor dependencies.
/// </summary>
/// <param name="implementationType">The concrete type implementing <see cref="IConfigurationRuleValidator"/>.</param>
/// <param name="metadata">The metadata the implementation declares.</param>
/// <param name="isBuiltIn">Whether the rule is distributed with the template (built-in) or registered by an installation.</param>
public sealed class ConfigurationRuleDescriptor(
    Type implementationType,
    IConfigurationRuleMetadata metadata,
    bool isBuiltIn)
{
    /// <summary>
    /// The concrete type implementing <see cref="IConfigurationRuleValidator"/>.
    /// </summary>
    public Type ImplementationType { get; } = implementationType ?? throw new ArgumentNullException(nameof(implementationType));

    /// <summary>
    /// The metadata the rule implementation declares - stable key, user-configurable parameters,
    /// defaults and example configuration. A snapshot taken at descriptor construction, so later
    /// changes to the implementation's own metadata are not seen through the descriptor.
    /// </summary>
    public IConfigurationRuleMetadata Metadata { get; } = new Snapshot(metadata ?? throw new ArgumentNullException(nameof(metadata)));

    /// <summary>
    /// Whether the rule is distributed with the template (built-in) or registered by an
    /// installation.
    /// </summary>
    public bool IsBuiltIn { get; } = isBuiltIn;

    /// <summary>
    /// The rule's stable key, shortcut to <see cref="IConfigurationRuleMetadata.Key"/>.
    /// </summary>
    public string Key => Metadata.Key;

    /// <summary>
    /// A frozen copy of the rule type's metadata, so a descriptor served concurrently to many
    /// requests cannot be mutated through an instance the way the long-lived one can.
    /// </summary>
    private sealed class Snapshot(IConfigurationRuleMetadata metadata) : IConfigurationRuleMetadata
    {
        /// <summary>
        /// Each value is read once from the source metadata here; a null key or text is kept as
        /// null, since only the metadata reference itself is checked.
        /// </summary>
        public string Key { get; } = metadata.Key;

        public ConfigurationResourceType ResourceType { get; } = metadata.ResourceType;

        public string DisplayName { get; } = metadata.DisplayName;

        public string Description { get; } = metadata.Description;

        /// <summary>
        /// ToArray copies the list but not its items, so the same ConfigurationRuleParameter
        /// instances are shared with the source. A null list becomes an empty array, so callers
        /// never see null here.
        /// </summary>
        public IReadOnlyList<ConfigurationRuleParameter> Parameters { get; }
            = metadata.Parameters?.ToArray() ?? [];

        public string DefaultConfiguration { get; } = metadata.DefaultConfiguration;

        public string ExampleConfiguration { get; } = metadata.ExampleConfiguration;

        public string DefaultMessageTemplate { get; } = metadata.DefaultMessageTemplate;

        public string DefaultFixDescription { get; } = metadata.DefaultFixDescription;
    }
}
