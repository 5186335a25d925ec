namespace Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.ConfigurationRules;

/// <summary>
/// Stable identifiers of the built-in configuration validation rules. A key is persisted in
/// <c>ConfigurationRule.RuleType</c>, so it must not change once a rule ships.
/// </summary>
public static class ConfigurationRuleKeys
{
    /// <summary>The longest persisted form of <c>ConfigurationRule.RuleType</c>, in characters.</summary>
    public const int MaxLength = 200;

    /// <summary>
    /// Separates the namespace from the name of a custom rule key, e.g. <c>Acme.MinPasswordLength</c>.
    /// </summary>
    public const char NamespaceSeparator = '.';

    /// <summary>Flags clients that allow the implicit grant.</summary>
    public const string ObsoleteImplicitGrant = nameof(ObsoleteImplicitGrant);

    /// <summary>The OAuth 2.0 Resource Owner Password Credentials grant - deprecated by OAuth 2.1 (MUST NOT be enabled).</summary>
    public const string ObsoletePasswordGrant = nameof(ObsoletePasswordGrant);

    /// <summary>Flags clients that do not require a proof key (PKCE).</summary>
    public const string MissingPkce = nameof(MissingPkce);

    /// <summary>
    /// The keys from here on have no summary. Each value equals its member name through nameof, so
    /// renaming a member changes the persisted key.
    /// </summary>
    public const string ClientRedirectUrisMustUseHttps = nameof(ClientRedirectUrisMustUseHttps);

    public const string ClientMustHaveScopes = nameof(ClientMustHaveScopes);

    public const string ClientAccessTokenLifetimeTooLong = nameof(ClientAccessTokenLifetimeTooLong);

    public const string ClientRefreshTokenLifetimeTooLong = nameof(ClientRefreshTokenLifetimeTooLong);

    public const string ClientNameMustStartWith = nameof(ClientNameMustStartWith);

    public const string ClientNameMustNotContain = nameof(ClientNameMustNotContain);

    public const string ClientIdMustStartWith = nameof(ClientIdMustStartWith);

    public const string ClientIdMustNotContain = nameof(ClientIdMustNotContain);

    public const string ClientScopeMustExist = nameof(ClientScopeMustExist);

    public const string ClientSigningAlgorithmsMustBeFapiCompliant = nameof(ClientSigningAlgorithmsMustBeFapiCompliant);

    public const string ApiScopeNameMustStartWith = nameof(ApiScopeNameMustStartWith);

    public const string ApiScopeNameMustNotContain = nameof(ApiScopeNameMustNotContain);

    public const string ApiScopeMustHaveDisplayName = nameof(ApiScopeMustHaveDisplayName);

    public const string ApiResourceMustHaveScopes = nameof(ApiResourceMustHaveScopes);

    public const string ApiResourceNameMustStartWith = nameof(ApiResourceNameMustStartWith);

    public const string ApiResourceSigningAlgorithmsMustBeFapiCompliant = nameof(ApiResourceSigningAlgorithmsMustBeFapiCompliant);

    public const string IdentityResourceMustBeEnabled = nameof(IdentityResourceMustBeEnabled);

    public const string IdentityResourceNameMustStartWith = nameof(IdentityResourceNameMustStartWith);

    public const string ScopeIsUnused = nameof(ScopeIsUnused);

    public const string SecretIsExpiredInDays = nameof(SecretIsExpiredInDays);

    /// <summary>
    /// Whether a rule key carries a namespace of its own.
    /// </summary>
    public static bool IsCustom(string key) => !string.IsNullOrEmpty(key) && key.Contains(NamespaceSeparator);

    /// <summary>
    /// Whether a rule key has a shape the rest of the configuration accepts - non-empty, no longer
    /// than <see cref="MaxLength" /> characters and built of letters, digits, underscores and
    /// dot-separated segments, the way every built-in key is. It does not say whether the key fits
    /// the kind of rule that carries it, which <see cref="Validate"/> checks.
    /// </summary>
    public static bool IsWellFormed(string key)
    {
        // A null, empty or over-200-character key is rejected before its characters are scanned.
        if (string.IsNullOrEmpty(key) || key.Length > MaxLength)
        {
            return false;
        }

        // IsAsciiLetterOrDigit turns away non-ASCII letters as well as hyphens and spaces, so
        // "Acme-Rule" and "Règle" both fail.
        if (!key.All(c => char.IsAsciiLetterOrDigit(c) || c == '_' || c == NamespaceSeparator))
        {
            return false;
        }

        // An empty segment catches leading, trailing or doubled dots. "Acme." splits into "Acme"
        // and "", so it fails, as do ".Acme" and "Acme..Rule".
        return key.Split(NamespaceSeparator).All(segment => segment.Length > 0);
    }

    /// <summary>
    /// Checks that a rule key keeps the namespace rules - built-in keys are written without one,
    /// custom keys carry one so they cannot collide with a built-in rule - and that the key is
    /// well-formed, so it stays storable and unambiguous in the persisted <c>ConfigurationRule.RuleType</c>.
    /// </summary>
    /// <exception cref="ArgumentException">The key is malformed or shaped wrongly for the kind of rule it claims.</exception>
    public static void Validate(string key, bool isBuiltIn)
    {
        // The shape check runs first, so the namespace checks below only see non-empty,
        // well-formed keys.
        if (!IsWellFormed(key))
        {
            throw new ArgumentException(
                $"Configuration rule key '{key}' is not valid. Use letters, digits and underscores, separate the namespace with a dot and keep it within {MaxLength} characters.",
                nameof(key));
        }

        // A built-in key may not hold a dot, so "Acme.MissingPkce" is refused when isBuiltIn is
        // true.
        if (isBuiltIn && IsCustom(key))
        {
            throw new ArgumentException(
                $"Built-in configuration rule key '{key}' must not contain a namespace.",
                nameof(key));
        }

        // IsCustom only looks for a dot, so any well-formed key with one segment fails here for a
        // custom rule. Any key with two or more segments passes.
        if (!isBuiltIn && !IsCustom(key))
        {
            throw new ArgumentException(
                $"Custom configuration rule key '{key}' must be namespaced, e.g. 'Skoruba.{key}', so that it cannot collide with a built-in rule.",
                nameof(key));
        }
    }

    /// <summary>
    /// Every built-in rule key, to seed the rule table with.
    /// </summary>
    public static IReadOnlyList<string> BuiltIn { get; } =
    [
        ObsoleteImplicitGrant,
        ObsoletePasswordGrant,
        MissingPkce,
        ClientRedirectUrisMustUseHttps,
        ClientMustHaveScopes,
        ClientAccessTokenLifetimeTooLong,
        ClientRefreshTokenLifetimeTooLong,
        ApiScopeNameMustStartWith,
        ApiScopeNameMustNotContain,
        ApiScopeMustHaveDisplayName,
        ApiResourceMustHaveScopes,
        ApiResourceNameMustStartWith,
        IdentityResourceMustBeEnabled,
        IdentityResourceNameMustStartWith,
        ScopeIsUnused,
        SecretIsExpiredInDays,
        ClientNameMustStartWith,
        ClientNameMustNotContain,
        ClientIdMustStartWith,
        ClientIdMustNotContain,
        ClientScopeMustExist,
        ClientSigningAlgorithmsMustBeFapiCompliant,
        ApiResourceSigningAlgorithmsMustBeFapiCompliant,
    ];
}
