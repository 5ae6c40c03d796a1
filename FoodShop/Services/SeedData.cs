/*
 * Fills the database with start-up data: Identity roles and accounts, shipping countries,
 * home-page banner rows and sample news items. Each of the four static methods builds its own
 * ApplicationDbContext from the registered DbContextOptions and disposes it on return. Each method
 * blocks on every async call with Wait or Result, so the methods suit synchronous start-up code.
 * Roles and users are checked one by one, and only the missing ones are added. Countries, banners
 * and news are inserted only when their whole table is empty. None of the four methods needs
 * another to have run first.
 */
using FoodShop.Data;
using FoodShop.Models;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;

namespace FoodShop.Services
{
    /// <summary>
    /// Has only static methods and no fields, so separate calls share nothing but the database they
    /// write to.
    /// </summary>
    public class SeedData
    {
        /// <summary>
        /// Aggiunge i ruoli e gli utenti base alla tabella Users e Roles
        /// </summary>
        /// <param name="serviceProvider">configurazione servizio, imposta il DbContext</param>
        public static void InitializeIdentity(IServiceProvider serviceProvider)
        {
            // Every seed account created below gets this same password, from the setting SeedData:Password.
            string strpwd = serviceProvider.GetRequiredService<IConfiguration>()["SeedData:Password"]!;

            // The using declaration disposes the context when the method returns. Both stores
            // below wrap this same context, so they share one change tracker, and the final
            // SaveChanges commits whatever they leave pending.
            using var context = new ApplicationDbContext(serviceProvider.GetRequiredService<DbContextOptions<ApplicationDbContext>>());

            // By default the store saves on CreateAsync, so each new role is written at once and
            // can be found by AddToRoleAsync in the user loop further down.
            using var roleStore = new RoleStore<IdentityRole>(context);

            //
            // inserisco i ruoli se non presenti
            //
            foreach (var roleName in new[] { "Admin", "PowerUser", "User", "Guest", "Member" })
            {
                // Compares on Name exactly as written, so running start-up again skips roles that
                // are already stored.
                if (!context.Roles.Any(r => r.Name == roleName))
                {
                    // NormalizedName is set by hand because the store itself does not normalize;
                    // AddToRoleAsync later looks roles up by this value.
                    var role = new IdentityRole
                    {
                        Name = roleName,
                        NormalizedName = roleName.ToUpper(),
                    };
                    // Wait blocks until the insert finishes; a failure comes out as an
                    // AggregateException and stops the rest of the seeding.
                    roleStore.CreateAsync(role).Wait();
                }
            }

            // Pairs each account name with the normalized name of the role it joins. For example,
            // "PowerUser" becomes "POWERUSER", which matches the NormalizedName given to that role
            // above. No account here is put in the Member role.
            var seed_user_list = new SeedUserList[] {
                new SeedUserList("admin@local.net", "Admin".ToUpper()),
                new SeedUserList("poweruser@local.net", "PowerUser".ToUpper()),
                new SeedUserList("user@local.net", "User".ToUpper()),
                new SeedUserList("guest@local.net", "Guest".ToUpper())
            };

            // This store wraps the same context, and its CreateAsync also saves immediately by
            // default.
            using var userStore = new UserStore<ApplicationUser>(context);
            // Accounts that already exist are left untouched, including their password and role,
            // so changing the configured password later does not alter them.
            foreach (SeedUserList usr in seed_user_list)
            {
                //
                // cerco se l'utente esiste, in caso contrario lo aggiungo
                //
                // UserStore compares the name given with NormalizedUserName, so it is upper-cased.
                ApplicationUser user = userStore.FindByNameAsync(usr.Name.ToUpper()).Result;
                // Only a missing account gets the fields below; nothing is merged into an existing
                // one.
                if (user == null)
                {
                    // Fields are filled in directly because the store does not normalize names,
                    // hash passwords or apply the password rules itself.
                    var newUser = new ApplicationUser();
                    // Uses the hasher's default options; each hash has a random salt, so accounts
                    // with the same password still store different hashes.
                    var passwordHasher = new PasswordHasher<ApplicationUser>();
                    newUser.UserName = usr.Name;
                    // The account name doubles as the email, so the name and the email of a seed
                    // account are always the same value.
                    newUser.Email = newUser.UserName;
                    newUser.NormalizedUserName = newUser.UserName.ToUpper();
                    // Taken from UserName, which equals Email, so it is the normalized email as
                    // well.
                    newUser.NormalizedEmail = newUser.UserName.ToUpper();
                    newUser.PasswordHash = passwordHasher.HashPassword(newUser, strpwd);
                    newUser.Name = newUser.UserName;
                    // Profile fields with no seed value are empty strings rather than null.
                    newUser.Address = "";
                    newUser.City = "";
                    // "IT" is the same two-letter code that SeedCountries gives to Italia.
                    newUser.State = "IT";
                    newUser.Country = "Italia";
                    newUser.PostalCode = "";
                    newUser.FiscalCode = "";
                    // Marked as confirmed, so seed accounts skip any email confirmation step.
                    newUser.EmailConfirmed = true;
                    newUser.ConsensoViewEmail = false;
                    newUser.ConsensoCookie = true;
                    newUser.HasRoles = true;
                    // Local server time, not UTC.
                    newUser.EntryDate = DateTime.Now;
                    // Writes the user row first, so the role link added next points at a stored
                    // user.
                    userStore.CreateAsync(newUser).Wait();
                    // Finds the role by its normalized name and throws if it is missing, which is
                    // why the roles are created first. The call only tracks the link; earlier
                    // links are written by the next user's CreateAsync save.
                    userStore.AddToRoleAsync(newUser, usr.Role).Wait();
                }
            }
            // AddToRoleAsync only tracks the role link, so the last one is written here.
            context.SaveChangesAsync().Wait();
        }
        
        /// <summary>
        /// Aggiunge le nazioni se non già presenti
        /// </summary>
        /// <param name="serviceProvider">configurazione servizio, imposta il DbContext</param>
        public static void SeedCountries(IServiceProvider serviceProvider)
        {
            // The context is disposed when the method returns.
            using var context = new ApplicationDbContext(serviceProvider.GetRequiredService<DbContextOptions<ApplicationDbContext>>());

            //
            // inserimento della nazioni se tabella vuota
            //
            if (context.Countries.Any())
            {
                return;   // la tabella contiene già dei dati
            }

            // Italy is the only "Regional" entry and the United Kingdom the only "StateFar" one.
            context.Countries.AddRange(
            new Country
            {
                Name = "Italia",
                TwoLetterIsoCode = "IT",
                ThreeLetterIsoCode = "ITA",
                ShippingType = "Regional",
                LocalShipping = true,
                AllowsShipping = true,
                Published = true
            },
            new Country
            {
                Name = "Germany",
                TwoLetterIsoCode = "DE",
                ThreeLetterIsoCode = "DEU",
                ShippingType = "State",
                LocalShipping = true,
                AllowsShipping = true,
                Published = true
            },
            new Country
            {
                Name = "France",
                TwoLetterIsoCode = "FR",
                ThreeLetterIsoCode = "FRA",
                ShippingType = "State",
                LocalShipping = true,
                AllowsShipping = true,
                Published = true
            },
            new Country
            {
                Name = "Spain",
                TwoLetterIsoCode = "ES",
                ThreeLetterIsoCode = "ESP",
                ShippingType = "State",
                LocalShipping = true,
                AllowsShipping = true,
                Published = true
            },
            new Country
            {
                Name = "United Kingdom",
                TwoLetterIsoCode = "GB",
                ThreeLetterIsoCode = "GBR",
                ShippingType = "StateFar",
                LocalShipping = true,
                AllowsShipping = true,
                Published = true
            }

            );
            // All five countries go in one SaveChanges. Because of the check above, a table
            // holding any row, even a country not in this list, gets none of them.
            context.SaveChangesAsync().Wait();
        }

        /// <summary>
        /// Aggiunge i dati del banner se non già presenti
        /// </summary>
        /// <param name="serviceProvider">configurazione servizio, imposta il DbContext</param>
        public static void SeedBanners(IServiceProvider serviceProvider)
        {
            // The using block gives the same lifetime as the using declarations in the other
            // methods.
            using (var context = new ApplicationDbContext(serviceProvider.GetRequiredService<DbContextOptions<ApplicationDbContext>>()))
            {
                //
                // inserimento delle foto del banner se tabella vuota
                //
                if (context.Banners.Any())
                {
                    return;   // la tabella contiene già dei dati
                }

                // All three rows share the IdBanner value, so that field is not unique among them;
                // IdFile is what sets the rows apart. Two rows use "#" as their URL.
                context.Banners.AddRange(
                new Banner
                {
                    IdBanner = "homepagehead",
                    IdFile = "banner1.svg",
                    URL = "http://www.mysite.example",
                },
                new Banner
                {
                    IdBanner = "homepagehead",
                    IdFile = "banner2.svg",
                    URL = "#",
                },
                new Banner
                {
                    IdBanner = "homepagehead",
                    IdFile = "banner3.svg",
                    URL = "#"
                });
                // The three banners are saved together in one call.
                context.SaveChangesAsync().Wait();
            }
        }

        /// <summary>
        /// Same pattern for news items: it inserts them only if the Notizias table has no rows at
        /// all.
        /// </summary>
        public static void SeedNotizias(IServiceProvider serviceProvider)
        {
            using (var context = new ApplicationDbContext(serviceProvider.GetRequiredService<DbContextOptions<ApplicationDbContext>>()))
            {
                //
                // inserimento delle notizie se tabella vuota
                //
                if (context.Notizias.Any())
                {
                    return;   // la tabella contiene già dei dati
                }

                // The four items share a Title and differ by Subtitle. DateCreated is read
                // separately for each item, so the timestamps can differ slightly.
                context.Notizias.AddRange(
                new Notizia
                {
                    Title = "Divina Commedia",
                    Subtitle = "Inferno, Canto Primo",
                    Newtext = "Nel mezzo del cammin di nostra vita " +
                                        "mi ritrovai per una selva oscura " +
                                        "ché la diritta via era smarrita. " +
                                        "Ahi quanto a dir qual era è cosa dura " +
                                        "esta selva selvaggia e aspra e forte " +
                                        "che nel pensier rinova la paura! " +
                                        "Tant'è amara che poco è più morte; " +
                                        "ma per trattar del ben ch'i' vi trovai, " +
                                        "dirò de l'altre cose ch'i' v'ho scorte. " +
                                        "Io non so ben ridir com'i' v'intrai, " +
                                        "tant'era pien di sonno a quel punto " +
                                        "che la verace via abbandonai. " +
                                        "Ma poi ch'i' fui al piè d'un colle giunto, " +
                                        "là dove terminava quella valle " +
                                        "che m'avea di paura il cor compunto, " +
                                        "guardai in alto, e vidi le sue spalle " +
                                        "vestite già de' raggi del pianeta " +
                                        "che mena dritto altrui per ogne calle...",
                    DateCreated = DateTime.Now
                },
                new Notizia
                {
                    Title = "Divina Commedia",
                    Subtitle = "Inferno, Canto Secondo",
                    Newtext = "Lo giorno se n'andava, e l'aere bruno toglieva li animai che sono in terra da le fatiche loro; e io sol uno sì del cammino e sì de la pietate, che ritrarrà la mente che non erra. O muse, o alto ingegno, or 'aiutate; o mente che scrivesti ciò ch'io vidi, qui si parrà la tua nobilitate. Io cominciai: «Poeta che mi guidi, guarda la mia virtù s'ell' è possente, prima ch'a l'alto passo tu mi fidi. Tu dici che di Silvïo il parente, corruttibile ancora, ad immortale secolo andò, e fu sensibilmente. Però, se l'avversario d'ogne male cortese i fu, pensando l'alto effetto ch'uscir dovea di lui, e 'l chi e 'l quale non pare indegno ad omo 'intelletto; ch'e' fu de l'alma Roma e di suo impero ne l'empireo ciel per padre eletto: la quale e 'l quale, a voler dir lo vero, fu stabilita per lo loco santo u' siede il successor del maggior Piero...",
                    DateCreated = DateTime.Now
                },
                new Notizia
                {
                    Title = "Divina Commedia",
                    Subtitle = "Inferno, Canto Terzo",
                    Newtext = "'Per me si va ne la città dolente, per me si va ne l'etterno dolore, per me si va tra la perduta gente. Giustizia mosse il mio alto fattore; fecemi la divina podestate, la somma sapïenza e 'l primo amore. Dinanzi a me non fuor cose create se non etterne, e io etterno duro. Lasciate ogne speranza, voi ch'intrate'. Queste parole di colore oscuro vid' ïo scritte al sommo d'una porta; per ch'io: «Maestro, il senso lor m'è duro». Ed elli a me, come persona accorta: «Qui si convien lasciare ogne sospetto; ogne viltà convien che qui sia morta. Noi siam venuti al loco ov' i' t'ho detto che tu vedrai le genti dolorose c'hanno perduto il ben del'intelletto». E poi che la sua mano a la mia puose con lieto volto, ond' io mi confortai, mi mise dentro a le segrete cose. Quivi sospiri, pianti e alti guai risonavan per l'aere sanza stelle, per ch'io al cominciar ne lagrimai...",
                    DateCreated = DateTime.Now
                },
                new Notizia
                {
                    Title = "Divina Commedia",
                    Subtitle = "Inferno, Canto Quarto",
                    Newtext = "Ruppemi l'alto sonno ne la testa un greve truono, sì ch'io mi riscossi come persona ch'è per forza desta; e l'occhio riposato intorno mossi, dritto levato, e fiso riguardai per conoscer lo loco dov' io fossi. Vero è che 'n su la proda mi trovai de la valle d'abisso dolorosa che 'ntrono accoglie d'infiniti guai. Oscura e profonda era e nebulosa tanto che, per ficcar lo viso a fondo, io non vi discernea alcuna cosa. «Or discendiam qua giù nel cieco mondo», cominciò il poeta tutto smorto. «Io sarò primo, e tu sarai secondo». E io, che del color mi fui accorto, dissi: «Come verrò, se tu paventi che suoli al mio dubbiare esser conforto?». Ed elli a me: «L'angoscia de le genti che son qua giù, nel viso mi dipigne quella pietà che tu per tema senti. Andiam, ché la via lunga ne sospigne». Così si mise e così mi fé intrare nel primo cerchio che l'abisso cigne...",
                    DateCreated = DateTime.Now
                }  
                );
                // All four items are saved in a single call.
                context.SaveChangesAsync().Wait();
            }
        }
    }
}
