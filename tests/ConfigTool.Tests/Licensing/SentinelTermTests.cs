/*
 * Builds a minimal EMS itemProduct node and checks that SentinelProduct reads the product and
 * feature IDs. It also checks that the feature's LicenseTerm and License_Months follow the licence
 * model name. Every case carries the same two attributes, so only the model name changes the
 * result.
 */
using System;
using System.Xml;
using Sentinel;
using Xunit;

namespace ConfigTool.Tests.Licensing
{
    public class SentinelTermTests
    {
        /// <summary>An EMS entitlement item with one product feature of the given licence model.</summary>
        private static XmlNode ItemProduct(string licenseModel)
        {
            XmlDocument doc = new XmlDocument();
            // The first attribute is identified by attributeName. The second has only an
            // attributeId, with no name.
            doc.LoadXml(
                "<itemProduct><id>1</id><product>" +
                "<productName>Tool</productName><productIdentifier>6001</productIdentifier>" +
                "<productFeatureRef><featureIdentifier>7</featureIdentifier><featureName>UserIndex</featureName>" +
                "<licenseModel><id>1</id><model><id>2</id><licenseModelName>" + licenseModel + "</licenseModelName>" +
                "<attribute><attributeName>EXPIRATION_DATE</attributeName><attributeValue>2030-06-15 00:00</attributeValue></attribute>" +
                "<attribute><attributeId>4</attributeId><attributeValue>365</attributeValue></attribute>" +
                "</model></licenseModel></productFeatureRef>" +
                "</product></itemProduct>");
            return doc.DocumentElement;
        }

        /// <summary>
        /// For Perpetual the term is the fixed one listed here, with no months. For Expiration Date
        /// the term is the EXPIRATION_DATE day without its time. For Time Period, LicenseTerm stays
        /// at default(DateTime) and the month count is 12.
        /// </summary>
        [Theory]
        [InlineData("Perpetual", 2500, 12, 31, 0)]
        [InlineData("Expiration Date", 2030, 6, 15, 0)]
        [InlineData("Time Period", 1, 1, 1, 12)]
        public void EmsFeatureTermFollowsItsLicenceModel(string model, int year, int month, int day, int months)
        {
            SentinelProduct product = new SentinelProduct(ItemProduct(model));

            // Assert.Single fails if the one productFeatureRef gives anything but exactly one
            // feature.
            SentinelFeature feature = Assert.Single(product.Features);
            Assert.Equal(6001, product.ID);
            Assert.Equal(7, feature.ID);
            Assert.Equal(new DateTime(year, month, day), feature.LicenseTerm);
            Assert.Equal(months, feature.License_Months);
        }
    }
}
