/*
 * Tests the rule table through the store interface on an in-memory database. One test writes a
 * rule in one context and reads it back in a fresh context with the same database name. The other
 * test checks that the model limits `RuleType` to the rule key length.
 */
using Microsoft.EntityFrameworkCore;
using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.ConfigurationRules;
using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.Entities;
using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.Interfaces;

namespace Storage.Tests;

public class RuleTableTests
{
    [Fact]
    public async Task Saved_rule_reads_back_with_its_key_and_values()
    {
        // A fresh name for each test gives it its own in-memory database, so rows never carry over
        // between tests.
        var databaseName = Guid.NewGuid().ToString();
        using (var context = new TestStoreDbContext(databaseName))
        {
            IAdminConfigurationStoreDbContext store = context;
            store.ConfigurationRules.Add(new ConfigurationRule
            {
                RuleType = ConfigurationRuleKeys.MissingPkce,
                Configuration = "{}",
                MessageTemplate = "Client {0} does not require PKCE",
                FixDescription = "Require PKCE",
                IssueType = ConfigurationIssueType.Error,
            });
            // `SaveChangesAsync` returns the number of rows written, which is one here.
            Assert.Equal(1, await store.SaveChangesAsync());
        }

        using var reader = new TestStoreDbContext(databaseName);
        var rule = Assert.Single(reader.ConfigurationRules);

        Assert.Equal(ConfigurationRuleKeys.MissingPkce, rule.RuleType);
        Assert.Equal("{}", rule.Configuration);
        Assert.Equal("Client {0} does not require PKCE", rule.MessageTemplate);
        Assert.Equal("Require PKCE", rule.FixDescription);
        Assert.Equal(ConfigurationIssueType.Error, rule.IssueType);
    }

    [Fact]
    public void Model_gives_RuleType_the_rule_key_max_length()
    {
        using var context = new TestStoreDbContext(Guid.NewGuid().ToString());

        // The length is read from the EF model. This way a `RuleType` column cannot hold more than
        // the longest key that key validation allows.
        var ruleType = context.Model.FindEntityType(typeof(ConfigurationRule)).FindProperty(nameof(ConfigurationRule.RuleType));

        Assert.Equal(ConfigurationRuleKeys.MaxLength, ruleType.GetMaxLength());
    }
}
