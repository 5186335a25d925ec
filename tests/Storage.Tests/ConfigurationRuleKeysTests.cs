/*
 * Tests the rule key rules. A key is one or more segments joined by single dots. Segments hold
 * letters, digits and underscores, up to `MaxLength` characters in all. Built-in keys have no dot
 * and custom keys must have one.
 */
using System.Reflection;
using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.ConfigurationRules;

namespace Storage.Tests;

public class ConfigurationRuleKeysTests
{
    /// <summary>
    /// The refused shapes are null, empty, a hyphen, a space, a non-ASCII letter, and a leading,
    /// trailing or doubled dot.
    /// </summary>
    [Theory]
    [InlineData(null)]
    [InlineData("")]
    [InlineData("Acme-Rule")]
    [InlineData("Acme Rule")]
    [InlineData("Règle")]
    [InlineData(".Acme")]
    [InlineData("Acme.")]
    [InlineData("Acme..Rule")]
    public void IsWellFormed_refuses_bad_shapes(string key)
    {
        Assert.False(ConfigurationRuleKeys.IsWellFormed(key));
    }

    [Fact]
    public void IsWellFormed_takes_good_keys_up_to_max_length()
    {
        Assert.True(ConfigurationRuleKeys.IsWellFormed("MissingPkce"));
        Assert.True(ConfigurationRuleKeys.IsWellFormed("Acme.Sub.Rule_2"));
        // The length limit is inclusive: `MaxLength` characters pass, and one more is refused.
        Assert.True(ConfigurationRuleKeys.IsWellFormed(new string('a', ConfigurationRuleKeys.MaxLength)));
        Assert.False(ConfigurationRuleKeys.IsWellFormed(new string('a', ConfigurationRuleKeys.MaxLength + 1)));
    }

    /// <summary>
    /// Each row hits one refusal: a malformed key, a built-in key with a namespace, or a custom key
    /// without one. Every refusal names the "key" parameter.
    /// </summary>
    [Theory]
    [InlineData("Acme-Rule", false, "is not valid")]
    [InlineData("Acme.MissingPkce", true, "must not contain a namespace")]
    [InlineData("MinPasswordLength", false, "must be namespaced")]
    public void Validate_refuses(string key, bool isBuiltIn, string reason)
    {
        var error = Assert.Throws<ArgumentException>(() => ConfigurationRuleKeys.Validate(key, isBuiltIn));

        Assert.Equal("key", error.ParamName);
        Assert.Contains(reason, error.Message);
    }

    [Fact]
    public void Validate_passes_builtin_without_and_custom_with_namespace()
    {
        ConfigurationRuleKeys.Validate("MissingPkce", isBuiltIn: true);
        ConfigurationRuleKeys.Validate("Acme.MinPasswordLength", isBuiltIn: false);
    }

    [Fact]
    public void IsCustom_needs_a_namespace()
    {
        Assert.True(ConfigurationRuleKeys.IsCustom("Acme.Rule"));
        Assert.False(ConfigurationRuleKeys.IsCustom("MissingPkce"));
        Assert.False(ConfigurationRuleKeys.IsCustom(null));
    }

    [Fact]
    public void BuiltIn_holds_every_key_once_and_each_is_valid()
    {
        // Reflection collects the public constant string fields, so non-string constants such as
        // `MaxLength` are left out. Every constant must appear in `BuiltIn` with no duplicates,
        // and each must pass as a built-in key.
        var constants = typeof(ConfigurationRuleKeys)
            .GetFields(BindingFlags.Public | BindingFlags.Static)
            .Where(field => field.IsLiteral && field.FieldType == typeof(string))
            .Select(field => (string)field.GetRawConstantValue());

        Assert.Equal(ConfigurationRuleKeys.BuiltIn.Count, ConfigurationRuleKeys.BuiltIn.Distinct().Count());
        Assert.All(constants, key => Assert.Contains(key, ConfigurationRuleKeys.BuiltIn));
        Assert.All(ConfigurationRuleKeys.BuiltIn, key => ConfigurationRuleKeys.Validate(key, isBuiltIn: true));
    }
}
