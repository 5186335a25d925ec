/*
 * Rule metadata with settable properties, so a test can change any value after a descriptor has
 * been built from it. The defaults are the values that the descriptor tests expect to see.
 */
using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.ConfigurationRules;
using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.Entities;

namespace Storage.Tests;

/// <summary>
/// Rule metadata whose values a test can change after a descriptor is built.
/// </summary>
public class TestRuleMetadata : IConfigurationRuleMetadata
{
    /// <summary>
    /// A namespaced key, so it passes as a custom key.
    /// </summary>
    public string Key { get; set; } = "Acme.Rule";

    public ConfigurationResourceType ResourceType { get; set; } = ConfigurationResourceType.Client;

    public string DisplayName { get; set; } = "Rule";

    public string Description { get; set; } = "A rule";

    /// <summary>
    /// Can be set to null, which the descriptor tests use to check that a missing list reads as
    /// empty.
    /// </summary>
    public IReadOnlyList<ConfigurationRuleParameter> Parameters { get; set; } = [];

    public string DefaultConfiguration { get; set; } = "{}";

    public string ExampleConfiguration { get; set; } = "{}";

    public string DefaultMessageTemplate { get; set; } = "Message";

    public string DefaultFixDescription { get; set; } = "Fix";
}
