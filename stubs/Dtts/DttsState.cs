// Stand-in for the DTTS server: its state, read from data.json and kept in memory, and the rule every notify call runs on each product.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Text.Json;

namespace Stubs.Dtts
{
    public class DttsState
    {
        public const string SUCCESS = "00000", NOT_FOUND = "10201", NOT_IN_STOCK = "10202", NOT_IN_TRANSIT = "10203", NOT_DEACTIVATED = "10204", NOT_SOLD = "10205";

        private readonly object sync = new object();
        private readonly Dictionary<string, Notification> notifications = new Dictionary<string, Notification>();
        private int lastId = 100000;

        public List<Stakeholder> STAKEHOLDERS { get; set; }
        public List<Region> REGIONS { get; set; }
        public List<Drug> DRUGS { get; set; }
        public List<Code> ERRORCODES { get; set; }
        public List<Pack> PACKS { get; set; }

        /// <summary>
        /// State is read once from data.json and kept only in memory, so every pack move lasts only
        /// as long as this process, unlike the real service.
        /// </summary>
        public static DttsState Load(string path)
        {
            return JsonSerializer.Deserialize<DttsState>(File.ReadAllText(path));
        }

        public Stakeholder Stakeholder(string gln)
        {
            Stakeholder stakeholder = STAKEHOLDERS.Find(s => s.GLN == gln);
            if (stakeholder == null)
                throw new FaultException("No stakeholder has GLN " + gln);
            return stakeholder;
        }

        public string CityName(string cityId)
        {
            return REGIONS.SelectMany(r => r.CITIES).First(c => c.ID == cityId).NAME;
        }

        public Notification Dispatch(string id, string caller)
        {
            lock (sync)
            {
                Notification dispatch;
                if (id == null || !notifications.TryGetValue(id, out dispatch) || dispatch.TOGLN != caller || (dispatch.KIND != "Transfer" && dispatch.KIND != "Return"))
                    throw new FaultException("No transfer or return " + id + " to " + caller);
                return dispatch;
            }
        }

        public Notification Notify(string kind, string to, IEnumerable<object> products, Func<Pack, string> rule)
        {
            if (products == null || !products.Any())
                throw new FaultException("PRODUCTLIST is empty");
            lock (sync)
            {
                List<Answer> answers = new List<Answer>();
                List<Pack> done = new List<Pack>();
                foreach (object product in products)
                {
                    Answer answer = Copy<Answer>(product);
                    Pack pack = PACKS.Find(p => p.GTIN == answer.GTIN && p.SN == answer.SN);
                    answer.RC = pack == null ? NOT_FOUND : rule(pack);
                    if (pack != null)
                    {
                        answer.BN = pack.BN;
                        answer.XD = pack.XD;
                    }
                    if (answer.RC == SUCCESS)
                        done.Add(pack);
                    answers.Add(answer);
                }
                Notification notification = new Notification { ID = (++lastId).ToString(), KIND = kind, TOGLN = to, PACKS = done, ANSWERS = answers };
                notifications[notification.ID] = notification;
                return notification;
            }
        }

        public static T Copy<T>(object from) where T : new()
        {
            T to = new T();
            foreach (PropertyInfo property in typeof(T).GetProperties().Where(p => p.CanWrite))
            {
                PropertyInfo source = from.GetType().GetProperty(property.Name);
                if (source != null)
                    property.SetValue(to, source.GetValue(from));
            }
            return to;
        }
    }
}
