// Stand-in for Xamarin.Auth (not served by any registry): Account, and an AccountStore kept in
// zennorex.accounts.json in the data directory ($ZENNOREX_DATA_DIR, else the Personal folder, as
// Android keeps it in the app's private files). Accounts are keyed by service id and username.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xamarin.Auth
{
    public class Account
    {
        public Account() : this("", null) { }
        public Account(string username, IDictionary<string, string> properties)
        {
            Username = username;
            Properties = properties == null ? new Dictionary<string, string>() : new Dictionary<string, string>(properties);
        }
        public string Username { get; set; }
        public Dictionary<string, string> Properties { get; set; }
    }

    public class AccountStore
    {
        static readonly object Gate = new object();
        readonly string file;

        protected AccountStore(string file) { this.file = file; }

        public static AccountStore Create()
        {
            var dir = Environment.GetEnvironmentVariable("ZENNOREX_DATA_DIR");
            if (string.IsNullOrEmpty(dir)) dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            return new AccountStore(Path.Combine(dir, "zennorex.accounts.json"));
        }

        List<Account> FindAccountsForService(string serviceId)
        {
            lock (Gate)
                return Load().TryGetValue(serviceId, out var list) ? list : new List<Account>();
        }

        void Save(Account account, string serviceId) => Change(serviceId, list =>
        {
            var i = list.FindIndex(a => a.Username == account.Username);
            var copy = new Account(account.Username, account.Properties);
            if (i < 0) list.Add(copy); else list[i] = copy;
        });

        void Delete(Account account, string serviceId) =>
            Change(serviceId, list => list.RemoveAll(a => a.Username == account.Username));

        // A local file: each call is done when it returns (AuthenticatorService relies on a refreshed account being saved by the
        // time its Completed handlers have run).
        public Task<List<Account>> FindAccountsForServiceAsync(string serviceId) => Task.FromResult(FindAccountsForService(serviceId));
        public Task SaveAsync(Account account, string serviceId) { Save(account, serviceId); return Task.CompletedTask; }
        public Task DeleteAsync(Account account, string serviceId) { Delete(account, serviceId); return Task.CompletedTask; }

        Dictionary<string, List<Account>> Load() => File.Exists(file)
            ? JsonConvert.DeserializeObject<Dictionary<string, List<Account>>>(File.ReadAllText(file)) ?? new Dictionary<string, List<Account>>()
            : new Dictionary<string, List<Account>>();

        void Change(string serviceId, Action<List<Account>> change)
        {
            lock (Gate)
            {
                var all = Load();
                if (!all.TryGetValue(serviceId, out var list)) all[serviceId] = list = new List<Account>();
                change(list);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, JsonConvert.SerializeObject(all, Formatting.Indented));
            }
        }
    }
}
