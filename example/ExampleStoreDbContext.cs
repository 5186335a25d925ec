using Microsoft.EntityFrameworkCore;
using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.Entities;
using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.Interfaces;

namespace Example;

/// <summary>
/// The application's store context, here on an in-memory database.
/// </summary>
public class ExampleStoreDbContext : DbContext, IAdminConfigurationStoreDbContext
{
    /// <summary>
    /// The rule table.
    /// </summary>
    public DbSet<ConfigurationRule> ConfigurationRules { get; set; }

    /// <summary>
    /// Uses the in-memory provider.
    /// </summary>
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        => optionsBuilder.UseInMemoryDatabase("Example");
}
