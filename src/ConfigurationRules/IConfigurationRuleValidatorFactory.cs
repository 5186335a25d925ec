namespace Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.ConfigurationRules;

/// <summary>
/// Factory for configuration rule validators.
/// </summary>
public interface IConfigurationRuleValidatorFactory
{
    /// <summary>
    /// ruleType takes a rule key, the value persisted in ConfigurationRule.RuleType.
    /// </summary>
    IConfigurationRuleValidator Create(string ruleType);
}
