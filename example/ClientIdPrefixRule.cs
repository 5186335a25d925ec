using System.Text.Json;
using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.ConfigurationRules;
using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.Entities;

namespace Example;

/// <summary>
/// An installation's own rule: every client id must start with a configured prefix.
/// </summary>
public class ClientIdPrefixRule : IConfigurationRuleMetadata, IConfigurationRuleValidator
{
    /// <summary>
    /// The rule's key, namespaced as a custom key must be.
    /// </summary>
    public string Key => "Acme.ClientIdPrefix";

    /// <summary>
    /// The rule checks clients.
    /// </summary>
    public ConfigurationResourceType ResourceType => ConfigurationResourceType.Client;

    /// <summary>
    /// Display name shown in the UI.
    /// </summary>
    public string DisplayName => "Client id prefix";

    /// <summary>
    /// Longer description shown in the UI.
    /// </summary>
    public string Description => "Client ids must start with the installation's prefix.";

    /// <summary>
    /// The prefix to require.
    /// </summary>
    public IReadOnlyList<ConfigurationRuleParameter> Parameters { get; } =
    [
        ConfigurationRuleParameter.String("prefix", "Prefix", "The prefix every client id starts with", "acme_", required: true),
    ];

    /// <summary>
    /// Default JSON configuration.
    /// </summary>
    public string DefaultConfiguration => """{"prefix":"acme_"}""";

    /// <summary>
    /// Example JSON configuration.
    /// </summary>
    public string ExampleConfiguration => """{"prefix":"shop_"}""";

    /// <summary>
    /// {0} is the client id, {1} the prefix.
    /// </summary>
    public string DefaultMessageTemplate => "Client '{0}' does not start with '{1}'.";

    /// <summary>
    /// {0} is the client id, {1} the prefix.
    /// </summary>
    public string DefaultFixDescription => "Rename client '{0}' to start with '{1}'.";

    /// <summary>
    /// One issue for each client whose id lacks the configured prefix.
    /// </summary>
    public List<ConfigurationIssueView> ValidateWithContext(ValidationContext context, string configuration, string messageTemplate, string fixDescriptionTemplate, ConfigurationIssueTypeView issueType)
    {
        using var document = JsonDocument.Parse(configuration);
        var prefix = document.RootElement.GetProperty("prefix").GetString();

        return context.Clients
            .Where(client => !client.ClientId.StartsWith(prefix, StringComparison.Ordinal))
            .Select(client => new ConfigurationIssueView
            {
                ResourceType = ConfigurationResourceType.Client,
                ResourceName = client.ClientId,
                IssueType = issueType,
                Message = string.Format(messageTemplate, client.ClientId, prefix),
                FixDescription = string.Format(fixDescriptionTemplate, client.ClientId, prefix),
            })
            .ToList();
    }
}
