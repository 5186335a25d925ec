/*
 * Runs a custom configuration rule end to end on the console. It first checks candidate rule keys
 * as custom keys, then builds a descriptor from a `ClientIdPrefixRule` instance and prints its
 * metadata. It saves one rule row seeded from that metadata's defaults and reads the row back
 * through a second context. Finally it creates the rule's implementation type and runs it over
 * four sample clients, using the stored configuration, message, fix text and severity.
 */
using Duende.IdentityServer.EntityFramework.Entities;
using Example;
using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.ConfigurationRules;
using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.Entities;
using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.Interfaces;

// Check the rule keys given, as custom keys.
string[] keys = args.Length > 0 ? args : ["Acme.ClientIdPrefix", "Acme.Billing.MaxClients", "Acme.Client-Prefix"];
foreach (var key in keys)
{
    // `Validate` reports a refused key by throwing `ArgumentException`, so only that type is
    // caught. The loop therefore goes on to the next key. With the default keys, the first two are
    // namespaced and well formed. "Acme.Client-Prefix" is refused because a hyphen is not allowed
    // in a key.
    try
    {
        ConfigurationRuleKeys.Validate(key, isBuiltIn: false);
        Console.WriteLine($"{key}: valid");
    }
    catch (ArgumentException error)
    {
        Console.WriteLine($"{key}: refused: {error.Message}");
    }
}

// Describe the installation's own rule.
var descriptor = new ConfigurationRuleDescriptor(typeof(ClientIdPrefixRule), new ClientIdPrefixRule(), isBuiltIn: false);
Console.WriteLine($"Rule {descriptor.Key} ({descriptor.Metadata.ResourceType}, built-in: {descriptor.IsBuiltIn})");
foreach (var parameter in descriptor.Metadata.Parameters)
{
    Console.WriteLine($"  parameter {parameter.Name} ({parameter.Type}, default '{parameter.DefaultValue}')");
}

// Store it in the rule table and read it back.
using (var context = new ExampleStoreDbContext())
{
    // The rule table is reached through the store interface rather than the concrete context.
    IAdminConfigurationStoreDbContext store = context;
    store.ConfigurationRules.Add(new ConfigurationRule
    {
        RuleType = descriptor.Key,
        Configuration = descriptor.Metadata.DefaultConfiguration,
        MessageTemplate = descriptor.Metadata.DefaultMessageTemplate,
        FixDescription = descriptor.Metadata.DefaultFixDescription,
        IssueType = ConfigurationIssueType.Warning,
    });
    store.SaveChanges();
}
// A new context is used so that the row is read from the store, not from entities the first
// context is tracking. `Single` needs exactly one row with this key.
using var reader = new ExampleStoreDbContext();
var stored = reader.ConfigurationRules.Single(rule => rule.RuleType == descriptor.Key);
Console.WriteLine($"Stored rule {stored.Id}: {stored.RuleType} {stored.Configuration} as {stored.IssueType}");

// Run it on a validation context.
var validator = (IConfigurationRuleValidator)Activator.CreateInstance(descriptor.ImplementationType);
var validationContext = new ValidationContext
{
    Clients =
    [
        new Client { ClientId = "acme_portal" },
        new Client { ClientId = "legacy_app" },
        new Client { ClientId = "acme_mobile" },
        new Client { ClientId = "test_client" },
    ],
};
// The severity is cast by numeric value between the two enums. The severity test checks that each
// value lands on the member with the same name.
var issues = validator.ValidateWithContext(validationContext, stored.Configuration, stored.MessageTemplate, stored.FixDescription, (ConfigurationIssueTypeView)stored.IssueType);
foreach (var issue in issues)
{
    Console.WriteLine($"{issue.IssueType} {issue.ResourceType} {issue.ResourceName}: {issue.Message} Fix: {issue.FixDescription}");
}
