/*
 * Tests the parameter factory methods: the type each one sets, its defaults and optional limits,
 * and whether caller collections are copied or kept.
 */
using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.ConfigurationRules;

namespace Storage.Tests;

public class ConfigurationRuleParameterTests
{
    [Fact]
    public void String_copies_allowed_values()
    {
        // `String` copies the allowed values: a value added to the list afterwards does not show
        // up. Leaving the list out gives null rather than an empty list.
        List<string> allowed = ["RS256", "PS256"];

        var parameter = ConfigurationRuleParameter.String("alg", "Algorithm", "Signing algorithm", allowedValues: allowed);
        allowed.Add("HS256");

        Assert.Equal(ConfigurationRuleParameterType.String, parameter.Type);
        Assert.Equal(["RS256", "PS256"], parameter.AllowedValues);
        Assert.Null(ConfigurationRuleParameter.String("alg", "Algorithm", "Signing algorithm").AllowedValues);
    }

    [Fact]
    public void Array_keeps_the_callers_array()
    {
        // `Array` keeps the caller's array itself, so later changes to `defaults` show up in the
        // parameter's default value.
        string[] defaults = ["openid"];

        var parameter = ConfigurationRuleParameter.Array("scopes", "Scopes", "Allowed scopes", defaults);

        Assert.Equal(ConfigurationRuleParameterType.Array, parameter.Type);
        Assert.Same(defaults, parameter.DefaultValue);
    }

    [Fact]
    public void Number_and_Boolean_set_type_and_defaults()
    {
        // The positional arguments are default 30, minimum 1 and maximum 365. `required` is false
        // unless it is passed, as the Boolean case shows.
        var number = ConfigurationRuleParameter.Number("days", "Days", "Lifetime in days", 30, 1, 365, required: true);
        var flag = ConfigurationRuleParameter.Boolean("enabled", "Enabled", "Whether enabled", true);

        Assert.Equal(ConfigurationRuleParameterType.Number, number.Type);
        Assert.Equal(30, number.DefaultValue);
        Assert.Equal(1, number.MinValue);
        Assert.Equal(365, number.MaxValue);
        Assert.True(number.Required);
        Assert.Equal(ConfigurationRuleParameterType.Boolean, flag.Type);
        Assert.Equal(true, flag.DefaultValue);
        Assert.False(flag.Required);
    }
}
