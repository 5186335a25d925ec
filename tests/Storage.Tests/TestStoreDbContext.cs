/*
 * A store context on an in-memory database chosen by name. Contexts built with the same name share
 * rows, which lets one context write and another read.
 */
using Microsoft.EntityFrameworkCore;
using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.Entities;
using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.Interfaces;

namespace Storage.Tests;

/// <summary>
/// The caller's store context, on an in-memory database.
/// </summary>
public class TestStoreDbContext(string databaseName) : DbContext, IAdminConfigurationStoreDbContext
{
    public DbSet<ConfigurationRule> ConfigurationRules { get; set; }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        => optionsBuilder.UseInMemoryDatabase(databaseName);
}
