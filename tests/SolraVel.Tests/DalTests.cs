using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SolraVel.Entity;
using Xunit;

namespace SolraVel.Tests
{
    public class DalTests
    {
        public DalTests()
        {
            cSingletone.db = SqlServer.Db;
        }

        [Fact]
        public void ErrorCode_saves_codes_and_loads_them_back()
        {
            DAL.ErrorCode dal = new DAL.ErrorCode();
            Assert.Equal(1, dal.FSave(new ErrorCode { CODE = "10202", DESCRIPTION_AR = "المنتج ليس في مخزونك", DESCRIPTION_EN = "Product is not in your stock" }));
            Assert.Equal(1, dal.FSave(new ErrorCode { CODE = "10203", DESCRIPTION_AR = "ليس في الطريق", DESCRIPTION_EN = "Not in transit" }));
            List<ErrorCode> codes = dal.Load();
            // The codes are expected back in the order they were saved, with the Arabic text
            // unchanged.
            Assert.Equal(new[] { "10202", "10203" }, codes.Select(c => c.CODE));
            Assert.Equal("المنتج ليس في مخزونك", codes[0].DESCRIPTION_AR);
            Assert.Equal("Not in transit", codes[1].DESCRIPTION_EN);
        }

        [Fact]
        public void CITY_saves_a_city()
        {
            Assert.Equal(1, new DAL.CITY().FSave(new CITY { RegionID = "2", CityID = "3", CityName = "Jeddah" }));
            // This reads the raw table rather than loading through the DAL, so the check covers
            // exactly the columns FSave wrote.
            DataRow row = SqlServer.Rows("torladorCITY").Rows[0];
            Assert.Equal(new object[] { "2", "3", "Jeddah" }, new[] { row["RegionID"], row["CityID"], row["CityName"] });
        }

        [Fact]
        public void STAKEHOLDER_saves_a_stakeholder_without_district()
        {
            Assert.Equal(1, new DAL.STAKEHOLDER().FSave(new STAKEHOLDER { GLN = "6280000000035", STAKEHOLDERNAME = "Olaya Pharmacy", CITYNAME = "Riyadh", ADDRESS = "Olaya Street 40" }));
            DataRow row = SqlServer.Rows("torladorSTAKEHOLDER").Rows[0];
            Assert.Equal("Olaya Pharmacy", row["STAKEHOLDERNAME"]);
            // The entity leaves DISTRICTNAME unset, and the column must hold DBNull, not an empty
            // string.
            Assert.Equal(DBNull.Value, row["DISTRICTNAME"]);
            Assert.Equal("Olaya Street 40", row["ADDRESS"]);
        }
    }
}
