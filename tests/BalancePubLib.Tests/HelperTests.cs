/*
 * Checks the static helpers of BalancePubLib with fixed inputs and exact expected outputs: DES
 * encode and decode, MD5 hex, list-to-DataTable conversion and back, XML boolean parsing,
 * GloabConfig's text helpers and the merging of department names. None of these tests signs in or
 * calls the cloud.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BalancePubLib.BLL;
using BalancePubLib.Common;
using BalancePubLib.DAL;
using BalancePubLib.Model.Response;
using Xunit;

namespace BalancePubLib.Tests
{
    /// <summary>
    /// This class is not in the LocalStore collection, so xUnit may run it in parallel with the
    /// cloud and download tests.
    /// </summary>
    public class HelperTests
    {
        [Fact]
        public void DESCryptoHelper_RoundTripsAndRejectsNonBase64()
        {
            var cipher = DESCryptoHelper.Encode("传秤 123");
            // The cipher text must differ from the input and decode back to it, Chinese characters
            // and the space included. Text that is not Base64 gives null instead of an exception.
            Assert.NotEqual("传秤 123", cipher);
            Assert.Equal("传秤 123", DESCryptoHelper.Decode(cipher));
            Assert.Null(DESCryptoHelper.Decode("not base64!"));
        }

        [Fact]
        public void EncryptHelper_MD5Encrypt_GivesLowerHex()
        {
            // These are the standard MD5 digests of "abc" and of the empty string. The helper must
            // give 32 lowercase hex digits with no separators.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", EncryptHelper.MD5Encrypt("abc"));
            Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", EncryptHelper.MD5Encrypt(""));
        }

        [Fact]
        public void DataConvertHelper_ListAndTableRoundTrip()
        {
            var colors = new List<ItemColor>
            {
                new ItemColor { Id = 1, TenantId = 9, Code = "01", Name = "红", Type = 2 },
                new ItemColor { Id = 2, TenantId = 9, Code = "02", Name = "蓝", Type = null },
            };
            // A null Type becomes DBNull.Value in the table, and on the way back it becomes null
            // again, while Type 2 returns as byte? 2.
            DataTable table = DataConvertHelper.ConvertTo<ItemColor>(colors);
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal(DBNull.Value, table.Rows[1]["Type"]);

            var back = DataConvertHelper.ConvertTo<ItemColor>(table);
            Assert.Equal("红", back[0].Name);
            Assert.Equal((byte?)2, back[0].Type);
            Assert.Null(back[1].Type);
            // A null table gives null, not an empty list.
            Assert.Null(DataConvertHelper.ConvertTo<ItemColor>((DataTable)null));
        }

        [Fact]
        public void XmlHelper_ParserBoolXML_ReadsFirstBooleanOrEmpty()
        {
            // A boolean element with a namespace is read. Another root element, such as string,
            // gives an empty string even with true inside.
            Assert.Equal("true", XmlHelper.ParserBoolXML("<?xml version=\"1.0\"?><boolean xmlns=\"http://x/\">true</boolean>"));
            Assert.Equal("", XmlHelper.ParserBoolXML("<string>true</string>"));
        }

        [Fact]
        public void GloabConfig_TextHelpers()
        {
            // ToSBC turns half-width letters and digits into their full-width forms, and turns the
            // space into the ideographic space.
            Assert.Equal("ａ　１", GloabConfig.ToSBC("a 1"));
            // Each character gives four digits, so "A1" gives eight.
            Assert.Equal("03330317", GloabConfig.ChineseToCoding("A1"));
            // 码表中没有的字符取全角问号的编码
            Assert.Equal("0331", GloabConfig.ChineseToCoding("é"));
            Assert.True(GloabConfig.CheckStringChineseReg("中"));
            Assert.False(GloabConfig.CheckStringChineseReg("a"));
            // TryDec accepts a leading ￥ and gives 0 both for text that is not a number and for
            // DBNull.
            Assert.Equal(12.5m, GloabConfig.TryDec("￥12.50"));
            Assert.Equal(0m, GloabConfig.TryDec("abc"));
            Assert.Equal(0m, GloabConfig.TryDec(DBNull.Value));
        }

        [Fact]
        public void TBaseDepartmentLogic_JoinsDuplicateDepartmentWithoutClass()
        {
            var table = new DataTable();
            table.Columns.Add("DepartmentNo");
            table.Columns.Add("DepartmentName");
            table.Columns.Add("ClassNo_Root");
            table.Columns.Add("ClassNo_Branch");
            // Three rows share department 01: the first has a root class and the next two have
            // none. Department 02 appears only once.
            table.Rows.Add("01", "生鲜", "10", "");
            table.Rows.Add("01", "水果", "", "");
            table.Rows.Add("01", "蔬菜", "", "");
            table.Rows.Add("02", "熟食", "", "");

            var dict = TBaseDepartmentLogic.ConvertDepartmentDict(table);
            // The expected name joins the first row's name with the first name that has no class,
            // as "生鲜-水果". The third name, 蔬菜, is not added, and department 02 keeps its single
            // name.
            Assert.Equal("生鲜-水果", dict["01"]);
            Assert.Equal("熟食", dict["02"]);
        }
    }
}
