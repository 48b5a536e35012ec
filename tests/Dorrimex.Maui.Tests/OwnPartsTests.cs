/*
 * Covers three app helpers that work on shared static state. The lookup loaders read task
 * statuses, and AppHelper.SetSettingsData turns the signed-in user's settings into lookup rows
 * held by AuthenticationService and AppointmentService. AppHelper.CheckError turns an exception
 * from the generated API client into a message for the user.
 */
using System.Net;
using Dorrimex.Maui;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using NorroLor;
using Xunit;

namespace Dorrimex.Maui.Tests;

// Signed-in user and settings are app-wide statics.
[Collection("AppState")]
public class OwnPartsTests
{
    [Fact]
    public void LookupLoadersGiveAllRowCultureRowsAndRefuseMissingCode()
    {
        // With true, the loader puts an extra row first, Code -1 named All, and no later row may
        // carry -1.
        List<NorroLor.TaskStatus> statuses = JsonFileService.LoadTaskStatus(true);
        Assert.Equal((-1, AppResources.All), (statuses[0].Code, statuses[0].Name));
        Assert.DoesNotContain(statuses.Skip(1), p => p.Code == -1);
        // A single lookup comes back in the app's culture. An unknown code such as 99 throws
        // InvalidOperationException instead of returning null, so callers must pass a code that
        // exists.
        Assert.Equal(AppResources.CultureApp, JsonFileService.GetTaskStatus(1).Culture);
        Assert.Throws<InvalidOperationException>(() => JsonFileService.GetTaskStatus(99));
    }

    [Fact]
    public void SetSettingsDataFillsLookupsFromSettingsAndNeverThrows()
    {
        // Each setting holds the number a lookup is found by, not its code. TaxCalculation 2
        // yields the row with Code 1, AppointmentColorSource 3 yields the row with Code 2, and
        // WeekStartDay 2 is matched to the row whose Oid is 2.
        AuthenticationService.AuthenticatedUser = new AuthenticationResponseDTO
        {
            Settings = new Setting { TaxCalculation = 2, AppointmentColorSource = 3, WeekStartDay = 2 }
        };
        AppHelper.SetSettingsData();
        Assert.Equal(1, AuthenticationService.TaxCalculation.Code);
        Assert.Equal(2, AppointmentService.AppointmentColorSource.Code);
        // Both services hold the very same colour-source object, so a change made through one is
        // seen through the other.
        Assert.Same(AppointmentService.AppointmentColorSource, AuthenticationService.AppointmentColorSource);
        Assert.Equal(2, AuthenticationService.WeekStartDay.Oid);

        // A user with no Settings at all must not make SetSettingsData throw. Tax calculation then
        // falls back to the row with Code 0, while colour source and week start are left null.
        AuthenticationService.AuthenticatedUser = new AuthenticationResponseDTO();
        AppHelper.SetSettingsData();
        Assert.Equal(0, AuthenticationService.TaxCalculation.Code);
        Assert.Null(AppointmentService.AppointmentColorSource);
        Assert.Null(AuthenticationService.WeekStartDay);
    }

    [Fact]
    public async Task CheckErrorShowsServerAnswerOrNoInternet()
    {
        // The Answer handler ends every request in 404 with a plain-text body, so the client
        // throws without any network use.
        var server = new NorroLorClient("http://api.test", new HttpClient(new Answer(HttpStatusCode.NotFound, "Company not found")));
        var ex = await Assert.ThrowsAnyAsync<Exception>(() => server.GetCompanyAsync(Guid.NewGuid()));
        // CheckError reads the failure off the exception and puts both the status code and the
        // server's body text in its message.
        string message = await AppHelper.CheckError(ex);
        Assert.Contains("404", message);
        Assert.Contains("Company not found", message);

        // Nothing answers on port 9 of the loopback address here, so the request gets no HTTP
        // response at all, which CheckError reports as NoInternet.
        var unreachable = new NorroLorClient("http://127.0.0.1:9", new HttpClient());
        ex = await Assert.ThrowsAnyAsync<Exception>(() => unreachable.GetCompanyAsync(Guid.NewGuid()));
        Assert.Equal(AppResources.NoInternet, await AppHelper.CheckError(ex));
    }

    /// <summary>
    /// Answers every request with the same status and body, whatever its URL or method.
    /// </summary>
    private class Answer(HttpStatusCode code, string text) : HttpMessageHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            => Task.FromResult(new HttpResponseMessage(code) { Content = new StringContent(text) });
    }
}
