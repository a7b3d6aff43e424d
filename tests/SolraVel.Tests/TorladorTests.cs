using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using SolraVel.Entity;
using SolraVel.VLS;
using Xunit;

namespace SolraVel.Tests
{
    public class TorladorTests
    {
        private const string Warehouse = "6280000000028", Pharmacy = "6280000000035";

        private static List<PRODUCT> Packs(params int[] serials)
        {
            return serials.Select(n => new PRODUCT { GTIN = "06281100000013", SN = "SN" + n.ToString("0000"), BN = "BN2401", XD = new DateTime(2028, 6, 30) }).ToList();
        }

        private static void AllDone(ResponseMsg res, int count)
        {
            Assert.NotEqual("000000", res.NOTIFICATIONID);
            Assert.Equal(count, res.PRODUCTLIST.Count);
            Assert.All(res.PRODUCTLIST, p => Assert.Equal("00000", p.RC));
        }

        private static void Faulted(ResponseMsg res, string message, int count)
        {
            Assert.Equal("000000", res.NOTIFICATIONID);
            Assert.Equal(count, res.PRODUCTLIST.Count);
            Assert.All(res.PRODUCTLIST, p => Assert.Equal(message, p.RC));
        }

        [Fact]
        public void Transfer_sends_the_packs_to_another_stakeholder()
        {
            ResponseMsg res = Dtts.As(Warehouse).Transfer(Pharmacy, Packs(1, 2));
            AllDone(res, 2);
            Assert.Equal(new[] { "SN0001", "SN0002" }, res.PRODUCTLIST.Select(p => p.SN));
            Assert.Equal(new DateTime(2028, 6, 30), res.PRODUCTLIST[0].XD);
        }

        [Fact]
        public void Accept_takes_the_packs_in_transit_to_the_caller()
        {
            Dtts.As(Warehouse).Transfer(Pharmacy, Packs(3, 4));
            // The transfer leaves packs 3 and 4 in transit to the pharmacy. Accept succeeds only
            // for packs in transit addressed to the caller.
            AllDone(Dtts.As(Pharmacy).Accept(Packs(3, 4)), 2);
        }

        [Fact]
        public void AcceptDispatch_takes_the_packs_of_a_transfer()
        {
            // The transfer's NOTIFICATIONID is the dispatch ID. AcceptDispatch then accepts
            // exactly the packs that transfer moved, and none that failed.
            string dispatch = Dtts.As(Warehouse).Transfer(Pharmacy, Packs(5, 6)).NOTIFICATIONID;
            ResponseMsg res = Dtts.As(Pharmacy).AcceptDispatch(dispatch);
            AllDone(res, 2);
            Assert.Equal(new[] { "SN0005", "SN0006" }, res.PRODUCTLIST.Select(p => p.SN));
        }

        [Fact]
        public void TransferCancel_takes_back_the_packs_in_transit()
        {
            Dtts.As(Warehouse).Transfer(Pharmacy, Packs(7, 8));
            // The cancel must name the same TOGLN as the transfer, and it must come from the
            // sender, who is still recorded as the holder.
            AllDone(Dtts.As(Warehouse).TransferCancel(Pharmacy, Packs(7, 8)), 2);
        }

        [Fact]
        public void Return_sends_the_packs_back()
        {
            // The pharmacy is the sender, so packs 9 and 10 must start in the pharmacy's stock.
            // The warehouse accepts a return by dispatch ID just as it accepts a transfer.
            string dispatch = Dtts.As(Pharmacy).Return(Warehouse, Packs(9, 10)).NOTIFICATIONID;
            AllDone(Dtts.As(Warehouse).AcceptDispatch(dispatch), 2);
        }

        [Fact]
        public void Deactivation_takes_the_packs_out_of_stock()
        {
            // The reason must be a defined DR value. Any other number faults, as checked with 99
            // further down.
            AllDone(Dtts.As(Warehouse).Deactivation((int)DR.Damaged_Product, "crushed", Packs(11, 12)), 2);
        }

        [Fact]
        public void DeactivationCancel_puts_the_packs_back_in_stock()
        {
            // Deactivation sets the caller as holder, and DeactivationCancel succeeds only for
            // packs that the same caller deactivated.
            Dtts.As(Warehouse).Deactivation((int)DR.Other, "mistake", Packs(13, 14));
            AllDone(Dtts.As(Warehouse).DeactivationCancel(Packs(13, 14)), 2);
        }

        [Fact]
        public void PharmacySale_sells_the_packs()
        {
            // Packs 15 and 16 must be in the pharmacy's own stock for the sale to succeed.
            AllDone(Dtts.As(Pharmacy).PharmacySale(null, "D123", "1012345678", new DateTime(2026, 12, 1), "RX1", Packs(15, 16)), 2);
        }

        [Fact]
        public void PharmacySaleCancel_puts_back_the_packs_of_that_prescription()
        {
            // The cancel succeeds only when its prescription ID matches the one used for the sale,
            // "RX2" in both calls.
            Dtts.As(Pharmacy).PharmacySale(null, "D123", "1012345678", new DateTime(2026, 12, 1), "RX2", Packs(17, 18));
            AllDone(Dtts.As(Pharmacy).PharmacySaleCancel(null, "RX2", Packs(17, 18)), 2);
        }

        [Fact]
        public void CheckStatus_answers_known_and_unknown_packs()
        {
            List<PRODUCT> packs = Packs(19, 9999);
            packs[0].BN = null;
            ResponseMsg res = Dtts.As(Warehouse).CheckStatus(packs);
            Assert.Equal("00000", res.PRODUCTLIST[0].RC);
            Assert.Equal("BN2401", res.PRODUCTLIST[0].BN);
            Assert.Equal("10201", res.PRODUCTLIST[1].RC);
        }

        [Fact]
        public void ErrorCodeList_gives_each_code_in_arabic_and_english()
        {
            ErrorCode code = Dtts.As(Warehouse).ErrorCodeList().Single(c => c.CODE == "10202");
            Assert.Equal("Product is not in your stock", code.DESCRIPTION_EN);
            Assert.Equal("المنتج ليس في مخزونك", code.DESCRIPTION_AR);
        }

        [Fact]
        public void StakeholderList_gives_the_stakeholders_of_a_type_in_a_city_or_all()
        {
            // With false, only pharmacies in the given city come back, one here. With true, the
            // city filter is dropped and two come back.
            STAKEHOLDER olaya = Dtts.As(Warehouse).StakeholderList((int)STAKEHOLDERTYPE.PHARMACY, false, 1).Single();
            Assert.Equal(Pharmacy, olaya.GLN);
            Assert.Equal("Riyadh", olaya.CITYNAME);
            Assert.Equal("1", olaya.ISACTIVE);
            Assert.Equal(2, Dtts.As(Warehouse).StakeholderList((int)STAKEHOLDERTYPE.PHARMACY, true, 1).Count);
        }

        [Fact]
        public void ListRegionCity_gives_the_regions_and_their_cities()
        {
            List<CITY> cities;
            List<REGION> regions = Dtts.As(Warehouse).ListRegionCity(out cities);
            // Regions keep their data order. The cities of every region are flattened into one
            // list, each tagged with its region ID, so Jeddah gets "2".
            Assert.Equal(new[] { "Riyadh", "Makkah" }, regions.Select(r => r.RegionName));
            Assert.Equal("2", cities.Single(c => c.CityName == "Jeddah").RegionID);
            Assert.Equal(4, cities.Count);
        }

        [Fact]
        public void DrugListService_gives_the_drugs_of_a_status_with_their_suppliers()
        {
            DRUG drug = Dtts.As(Warehouse).DrugListService((int)DRUGSTATUS.ACTİVE).Single();
            Assert.Equal("06281100000013", drug.GTIN);
            Assert.Equal("Tabuk Supplier Co", drug.SUPPLIERLIST.Single().SUPPLIERNAME);
            // A drug without suppliers must give an empty SUPPLIERLIST, not null, or Assert.Empty
            // would throw.
            Assert.Empty(Dtts.As(Warehouse).DrugListService((int)DRUGSTATUS.PASSİVE).Single().SUPPLIERLIST);
            Assert.Equal(2, Dtts.As(Warehouse).DrugListService((int)DRUGSTATUS.ALL).Count);
        }

        [Fact]
        public void A_fault_answers_notification_000000_with_its_message_on_each_pack()
        {
            const string unknown = "No stakeholder has GLN 6289999999999";
            TORLADOR stranger = Dtts.As("6289999999999");
            Faulted(Dtts.As(Warehouse).Transfer("6289999999999", Packs(20, 21)), unknown, 2);
            Faulted(Dtts.As(Pharmacy).Return("6289999999999", Packs(20, 21)), unknown, 2);
            Faulted(stranger.Accept(Packs(20, 21)), unknown, 2);
            Faulted(Dtts.As(Warehouse).Deactivation(99, "no such reason", Packs(20, 21)), "No deactivation reason 99", 2);
            Faulted(stranger.DeactivationCancel(Packs(20, 21)), unknown, 2);
            // AcceptDispatch sends no product list of its own, so the faulted answer carries a
            // single entry.
            Faulted(Dtts.As(Pharmacy).AcceptDispatch("999999"), "No transfer or return 999999 to " + Pharmacy, 1);
        }

        [Fact]
        public void A_connection_failure_is_not_answered_as_a_notification()
        {
            TORLADOR pharmacy = Dtts.As(Pharmacy);
            string url = Environment.GetEnvironmentVariable("TORLADOR_URL");
            // Nothing is expected to listen on loopback port 1, so each call fails to connect. The
            // pharmacy client was created before the URL changed, so this also checks that the URL
            // is read at call time. The finally block restores the URL for the other tests.
            Environment.SetEnvironmentVariable("TORLADOR_URL", "http://127.0.0.1:1/ws/");
            try
            {
                Assert.ThrowsAny<CommunicationException>(() => pharmacy.Accept(Packs(24)));
                Assert.ThrowsAny<CommunicationException>(() => pharmacy.PharmacySale(null, "D123", "1012345678", new DateTime(2026, 12, 1), "RX3", Packs(24)));
                Assert.ThrowsAny<CommunicationException>(() => pharmacy.PharmacySaleCancel(null, "RX3", Packs(24)));
            }
            finally
            {
                Environment.SetEnvironmentVariable("TORLADOR_URL", url);
            }
        }

        [Fact]
        public void A_pack_in_the_wrong_state_answers_its_own_code()
        {
            Dtts.As(Warehouse).Transfer(Pharmacy, Packs(22));
            ResponseMsg res = Dtts.As(Warehouse).Transfer(Pharmacy, Packs(22, 23));
            // Pack 22 is already in transit from the first transfer, so it answers 10202 while
            // pack 23 still moves. Each pack is answered on its own instead of the whole call
            // failing.
            Assert.Equal(new[] { "10202", "00000" }, res.PRODUCTLIST.Select(p => p.RC));
        }
    }
}
