namespace Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.ConfigurationRules;

/// <summary>
/// Supported parameter types for configuration validation rules.
/// </summary>
public enum ConfigurationRuleParameterType
{
    /// <summary>
    /// Members take the values 0 to 3 in declared order, so reordering renumbers them.
    /// </summary>
    String,
    Number,
    Boolean,
    Array
}
