/*
 * Tests that a descriptor refuses null inputs and keeps a snapshot of its metadata.
 */
using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.ConfigurationRules;
using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.Entities;

namespace Storage.Tests;

public class ConfigurationRuleDescriptorTests
{
    [Fact]
    public void Null_type_or_metadata_throws()
    {
        // `ParamName` shows which constructor argument was null: the type or the metadata.
        var noType = Assert.Throws<ArgumentNullException>(() => new ConfigurationRuleDescriptor(null, new TestRuleMetadata(), false));
        var noMetadata = Assert.Throws<ArgumentNullException>(() => new ConfigurationRuleDescriptor(typeof(object), null, false));

        Assert.Equal("implementationType", noType.ParamName);
        Assert.Equal("metadata", noMetadata.ParamName);
    }

    [Fact]
    public void Snapshot_keeps_the_values_it_was_built_with()
    {
        var parameter = ConfigurationRuleParameter.String("prefix", "Prefix", "Required prefix");
        var metadata = new TestRuleMetadata { Parameters = [parameter] };

        // Every metadata value is changed after construction. The descriptor must keep the values
        // it had when it was built. The parameter list is copied, but `Assert.Same` shows that its
        // items are the same instances.
        var descriptor = new ConfigurationRuleDescriptor(typeof(object), metadata, isBuiltIn: false);
        metadata.Key = "Acme.Other";
        metadata.ResourceType = ConfigurationResourceType.ApiScope;
        metadata.DefaultMessageTemplate = "Changed";
        metadata.Parameters = [];

        Assert.Equal("Acme.Rule", descriptor.Key);
        Assert.Equal("Acme.Rule", descriptor.Metadata.Key);
        Assert.Equal(ConfigurationResourceType.Client, descriptor.Metadata.ResourceType);
        Assert.Equal("Message", descriptor.Metadata.DefaultMessageTemplate);
        Assert.Same(parameter, Assert.Single(descriptor.Metadata.Parameters));
    }

    [Fact]
    public void Null_parameter_list_reads_as_empty()
    {
        // A null parameter list becomes an empty one. `isBuiltIn` plays no part in this.
        var descriptor = new ConfigurationRuleDescriptor(typeof(object), new TestRuleMetadata { Parameters = null }, isBuiltIn: true);

        Assert.Empty(descriptor.Metadata.Parameters);
    }
}
