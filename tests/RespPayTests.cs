/*
 * Deserializes one sample RespPay XML message with XmlSerializer and checks the mapping of header,
 * transaction, response, reference and vehicle fields.
 */
using System.IO;
using System.Xml.Serialization;
using RequestGetException.Models;
using Xunit;

namespace Tests
{
    public class RespPayTests
    {
        [Fact]
        public void DeserializesARespPayMessage()
        {
            // Only the root element carries the etc namespace prefix; every child element is
            // unqualified.
            string xml = @"<etc:RespPay xmlns:etc=""http://npci.org/etc/schema/"">
  <Head msgId=""M1"" orgId=""ORG"" ts=""2026-12-13T10:00:00"" ver=""1.0""/>
  <Meta/>
  <Txn id=""T1"" type=""DEBIT"" orgTxnId=""O1""><EntryTxn id=""E1"" tsRead=""R1"" type=""ENTRY""/></Txn>
  <Resp plazaId=""P1"" respCode=""000"" result=""SUCCESS"" FareType=""SJT"">
    <Ref TollFare=""105.50"" approvalNum=""A1"" errCode=""000"" settCurrency=""INR""/>
    <Vehicle TID=""TID1"" tagId=""TAG1""><VehicleDetails><Detail name=""VEHICLECLASS"" value=""VC4""/><Detail name=""REGNUMBER"" value=""KA01""/></VehicleDetails></Vehicle>
  </Resp>
</etc:RespPay>";
            var msg = (RespPay)new XmlSerializer(typeof(RespPay)).Deserialize(new StringReader(xml));

            Assert.Equal("M1", msg.Head.msgId);
            Assert.Equal("DEBIT", msg.Txn.type);
            Assert.Equal("E1", msg.Txn.EntryTxn.id);
            Assert.Equal("SJT", msg.Resp.FareType);
            // TollFare is compared as text, so the value must keep its trailing zero.
            Assert.Equal("105.50", msg.Resp.Ref.TollFare);
            Assert.Equal("TID1", msg.Resp.Vehicle.TID);
            // Index 1 is the second Detail element, REGNUMBER, so element order is kept in the
            // list.
            Assert.Equal("KA01", msg.Resp.Vehicle.VehicleDetails[1].value);
        }
    }
}
