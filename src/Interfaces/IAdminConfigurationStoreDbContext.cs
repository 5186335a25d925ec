using Microsoft.EntityFrameworkCore;
using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.Entities;

namespace Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.Interfaces;

/// <summary>
/// Narrow view of the configuration store context: the rule table and saving changes.
/// </summary>
public interface IAdminConfigurationStoreDbContext
{
    /// <summary>
    /// Only the rule table is exposed, so code holding this interface sees no other configuration
    /// tables.
    /// </summary>
    DbSet<ConfigurationRule> ConfigurationRules { get; set; }

    int SaveChanges();

    Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
}
