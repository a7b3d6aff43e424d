/*
 * Fetches reference lists through one client object and saves each list row by row into SQL Server
 * tables. It then checks the status of two sample packs, transfers them, and prints the results.
 * The database settings are assigned first, every remote list is fetched before any save, and the
 * save loops run one list at a time.
 */
using System;
using System.Collections.Generic;
using SolraVel.Entity;
using SolraVel.VLS;

namespace SolraVel.Example
{
    // Usage: TORLADOR_URL=<base address> dotnet run --project example -- "<SQL Server connection string>"
    public class Program
    {
        public static void Main(string[] args)
        {
            // The connection string must be the first argument, since args[0] throws
            // IndexOutOfRangeException when no arguments are given. It is stored on cSingletone.db
            // before any table object is created.
            cSingletone.db = new Database { ConnectionString = args[0] };
            TORLADOR torlador = new TORLADOR { UserName = "6280000000028", Password = "secret" };

            List<ErrorCode> codes = torlador.ErrorCodeList();
            List<CITY> cities;
            // Cities arrive through an out parameter rather than a return value.
            torlador.ListRegionCity(out cities);
            List<STAKEHOLDER> pharmacies = torlador.StakeholderList((int)STAKEHOLDERTYPE.PHARMACY, true, 0);

            DAL.ErrorCode errorCodes = new DAL.ErrorCode();
            foreach (ErrorCode code in codes)
                errorCodes.FSave(code);
            DAL.CITY cityTable = new DAL.CITY();
            foreach (CITY city in cities)
                cityTable.FSave(city);
            DAL.STAKEHOLDER stakeholderTable = new DAL.STAKEHOLDER();
            foreach (STAKEHOLDER pharmacy in pharmacies)
                stakeholderTable.FSave(pharmacy);
            // The final figure is read back through errorCodes.Load() after the saves, rather than
            // reusing codes.Count.
            Console.WriteLine("Saved {0} error codes, {1} cities and {2} pharmacies; loaded back {3} error codes.",
                codes.Count, cities.Count, pharmacies.Count, errorCodes.Load().Count);

            // Both packs share GTIN, BN and XD and differ only in SN.
            List<PRODUCT> packs = new List<PRODUCT>
            {
                new PRODUCT { GTIN = "06281100000013", SN = "SN0024", BN = "BN2401", XD = new DateTime(2028, 6, 30) },
                new PRODUCT { GTIN = "06281100000013", SN = "SN0025", BN = "BN2401", XD = new DateTime(2028, 6, 30) },
            };
            foreach (PRODUCT pack in torlador.CheckStatus(packs).PRODUCTLIST)
                Console.WriteLine("Status of {0} {1}: RC {2}", pack.GTIN, pack.SN, pack.RC);
            // Transfer receives the same two packs that were just status-checked, and its reply is
            // printed per pack.
            ResponseMsg transfer = torlador.Transfer("6280000000035", packs);
            Console.WriteLine("Transfer to 6280000000035: NOTIFICATIONID {0}", transfer.NOTIFICATIONID);
            foreach (PRODUCT pack in transfer.PRODUCTLIST)
                Console.WriteLine("  {0} {1}: RC {2}", pack.GTIN, pack.SN, pack.RC);
        }
    }
}
