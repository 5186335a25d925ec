namespace Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.ConfigurationRules;

/// <summary>
/// User-configurable parameter metadata for a configuration validation rule.
/// </summary>
public class ConfigurationRuleParameter
{
    /// <summary>
    /// Parameter key used in the JSON configuration.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Display name shown in the UI.
    /// </summary>
    public string DisplayName { get; set; }

    /// <summary>
    /// Parameter description used for tooltips.
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Parameter type.
    /// </summary>
    public ConfigurationRuleParameterType Type { get; set; }

    /// <summary>
    /// Whether the parameter is required.
    /// </summary>
    public bool Required { get; set; }

    /// <summary>
    /// Default value of the parameter.
    /// </summary>
    public object DefaultValue { get; set; }

    /// <summary>
    /// Minimum allowed value for number parameters.
    /// </summary>
    public object MinValue { get; set; }

    /// <summary>
    /// Maximum allowed value for number parameters.
    /// </summary>
    public object MaxValue { get; set; }

    /// <summary>
    /// Regex pattern for string parameters.
    /// </summary>
    public string Pattern { get; set; }

    /// <summary>
    /// Allowed values for string parameters.
    /// </summary>
    public List<string> AllowedValues { get; set; }

    /// <summary>
    /// Creates a string parameter metadata.
    /// </summary>
    public static ConfigurationRuleParameter String(string name, string displayName, string description, string defaultValue = null, bool required = false, string pattern = null, IEnumerable<string> allowedValues = null)
    {
        // AllowedValues gets a new list, so later changes to the caller's sequence are not seen. A
        // null sequence stays null rather than empty, so consumers must tell no list from an empty
        // one.
        return new ConfigurationRuleParameter
        {
            Name = name,
            DisplayName = displayName,
            Description = description,
            Type = ConfigurationRuleParameterType.String,
            Required = required,
            DefaultValue = defaultValue,
            Pattern = pattern,
            AllowedValues = allowedValues == null ? null : [.. allowedValues]
        };
    }

    /// <summary>
    /// Creates a number parameter metadata.
    /// </summary>
    public static ConfigurationRuleParameter Number(string name, string displayName, string description, int? defaultValue = null, int? minValue = null, int? maxValue = null, bool required = false)
    {
        // The nullable ints box to int or stay null, so DefaultValue, MinValue and MaxValue hold
        // int when set. The bounds are stored as given, and their order is up to the caller.
        return new ConfigurationRuleParameter
        {
            Name = name,
            DisplayName = displayName,
            Description = description,
            Type = ConfigurationRuleParameterType.Number,
            Required = required,
            DefaultValue = defaultValue,
            MinValue = minValue,
            MaxValue = maxValue
        };
    }

    /// <summary>
    /// Creates a boolean parameter metadata.
    /// </summary>
    public static ConfigurationRuleParameter Boolean(string name, string displayName, string description, bool? defaultValue = null, bool required = false)
    {
        // The nullable bool boxes to bool, or stays null when no default is given.
        return new ConfigurationRuleParameter
        {
            Name = name,
            DisplayName = displayName,
            Description = description,
            Type = ConfigurationRuleParameterType.Boolean,
            Required = required,
            DefaultValue = defaultValue
        };
    }

    /// <summary>
    /// Creates an array parameter metadata.
    /// </summary>
    public static ConfigurationRuleParameter Array(string name, string displayName, string description, string[] defaultValue = null, bool required = false)
    {
        // The array is stored as given, not copied, so later changes to the caller's array show
        // through DefaultValue.
        return new ConfigurationRuleParameter
        {
            Name = name,
            DisplayName = displayName,
            Description = description,
            Type = ConfigurationRuleParameterType.Array,
            Required = required,
            DefaultValue = defaultValue
        };
    }
}
