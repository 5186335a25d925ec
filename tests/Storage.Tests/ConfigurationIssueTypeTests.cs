/*
 * Checks that casting each stored severity to the view enum gives the member with the same name.
 */
using Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.Entities;

namespace Storage.Tests;

public class ConfigurationIssueTypeTests
{
    [Fact]
    public void Each_severity_casts_to_its_namesake_view()
    {
        Assert.All(Enum.GetValues<ConfigurationIssueType>(),
            issueType => Assert.Equal(issueType.ToString(), ((ConfigurationIssueTypeView)issueType).ToString()));
    }
}
