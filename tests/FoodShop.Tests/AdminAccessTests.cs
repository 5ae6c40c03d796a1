/*
 * Checks who can open /Admin through the full HTTP pipeline on a fresh temporary database. An
 * anonymous request is sent to login, the admin and poweruser accounts get the page, and the plain
 * user is sent to access denied. Each sign-in uses its own client, so cookies never carry over
 * from one account to the next.
 */
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace FoodShop.Tests
{
    public class AdminAccessTests
    {
        [Fact]
        public async Task AdminPageOpensForAdminAndPowerUserOnly()
        {
            using var database = new TempDatabase();
            using var factory = new FoodShopFactory(database);

            // This client has no cookie, so the request is anonymous.
            var anonymous = await GetAdmin(NewClient(factory));
            Assert.Equal(HttpStatusCode.Redirect, anonymous.StatusCode);
            Assert.Contains("/Identity/Account/Login", anonymous.Headers.Location!.ToString());

            foreach (var email in new[] { "admin@local.net", "poweruser@local.net" })
            {
                var allowed = await GetAdmin(await SignIn(factory, email));
                Assert.Equal(HttpStatusCode.OK, allowed.StatusCode);
                Assert.Contains("<h1>Admin page</h1>", await allowed.Content.ReadAsStringAsync());
            }

            var refused = await GetAdmin(await SignIn(factory, "user@local.net"));
            Assert.Equal(HttpStatusCode.Redirect, refused.StatusCode);
            Assert.Contains("/Identity/Account/AccessDenied", refused.Headers.Location!.ToString());
        }

        /// <summary>
        /// Redirects are not followed, so the tests see the 302 status and its Location header
        /// instead of the page it points to.
        /// </summary>
        private static HttpClient NewClient(FoodShopFactory factory) =>
            factory.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });

        private static Task<HttpResponseMessage> GetAdmin(HttpClient client) => client.GetAsync("/Admin");

        /// <summary>
        /// Posts the real sign-in form, with its antiforgery token, as a browser does.
        /// </summary>
        private static async Task<HttpClient> SignIn(FoodShopFactory factory, string email)
        {
            var client = NewClient(factory);
            var form = await client.GetStringAsync("/Identity/Account/Login");
            // Reads the antiforgery token from the hidden input of the rendered form. The pattern
            // expects the attributes in the order name, type, value.
            var token = Regex.Match(form, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
            var response = await client.PostAsync("/Identity/Account/Login", new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["Input.Email"] = email,
                ["Input.Password"] = "pwdadmin",
                ["__RequestVerificationToken"] = token,
            }));
            // A successful sign-in answers with a redirect, while a failed one re-renders the form
            // with 200, so a wrong password fails here. The client keeps the auth cookie for the
            // next request.
            Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
            return client;
        }
    }
}
