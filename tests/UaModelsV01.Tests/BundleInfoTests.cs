using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Linq;
using GARMEREX.StackerII;
using UnifiedAutomation.UaBase;
using Xunit;

namespace GARMEREX.UaModelsV01.Tests
{
    public class BundleInfoTests
    {
        private static BundleInfo Bundle()
        {
            // BundleCode is null so the round trip covers the encoder's -1 length for a null
            // string, which must decode back to null, not "".
            return new BundleInfo { BatchCode = "B-17", BundleCode = null, BoardCount = 40, BoardLength = 4200, BoardThickness = 22, BoardWidth = 150 };
        }

        [Fact]
        public void RegisteredTypeDecodesTheBinaryEncodingBackToAnEqualValue()
        {
            MessageContext context = new MessageContext();
            EncodeableTypes.RegisterEncodeableTypes(context);
            BundleInfo original = Bundle();
            MemoryStream stream = new MemoryStream();
            original.Encode(new BinaryEncoder(stream));

            // AddEncodeableType keys the type under its type, binary and XML ids, so both lookups
            // must give the same type.
            Type type = context.Factory.FindType(original.BinaryEncodingId);
            Assert.Equal(typeof(BundleInfo), type);
            Assert.Equal(type, context.Factory.FindType(original.XmlEncodingId));
            IEncodeable decoded = (IEncodeable)Activator.CreateInstance(type);
            // A new stream over the written bytes is needed: after writing, the first stream sits
            // at its end and reading it would throw EndOfStreamException.
            decoded.Decode(new BinaryDecoder(new MemoryStream(stream.ToArray())));

            Assert.True(decoded.IsEqual(original));
            Assert.Null(((BundleInfo)decoded).BundleCode);
        }

        [Fact]
        public void IsEqualFailsWhenAnyFieldDiffers()
        {
            // Each change alters exactly one field; setting BundleCode from null to "" checks that
            // IsEqual does not treat null and empty as equal.
            Action<BundleInfo>[] changes =
            {
                b => b.BatchCode = "B-18", b => b.BundleCode = "", b => b.BoardCount++,
                b => b.BoardLength++, b => b.BoardThickness++, b => b.BoardWidth++,
            };
            foreach (Action<BundleInfo> change in changes)
            {
                BundleInfo other = Bundle();
                change(other);
                Assert.False(Bundle().IsEqual(other));
            }
        }

        [Fact]
        public void ClonesAreDeepAndCollectionsConvert()
        {
            BundleInfo original = Bundle();
            BundleInfo clone = (BundleInfo)original.Clone();
            clone.BatchCode = "B-18";
            clone.BoardWidth = 1;
            // The original must still equal a fresh Bundle() after the clone is changed.
            Assert.True(original.IsEqual(Bundle()));

            BundleInfoCollection bundles = new[] { Bundle() };
            BundleInfoCollection copy = (BundleInfoCollection)bundles.Clone();
            // The collection clone must copy each element: changing the copy's BoardCount leaves
            // the source at 40.
            Assert.NotSame(bundles[0], copy[0]);
            Assert.True(copy[0].IsEqual(bundles[0]));
            copy[0].BoardCount = 0;
            Assert.Equal(40, bundles[0].BoardCount);

            // The conversions are not symmetric: a null array becomes an empty collection, but a
            // null collection becomes a null array.
            Assert.Empty((BundleInfoCollection)(BundleInfo[])null);
            Assert.Null((BundleInfo[])(BundleInfoCollection)null);

            MemoryStream xml = new MemoryStream();
            new DataContractSerializer(typeof(BundleInfoCollection)).WriteObject(xml, bundles);
            XElement list = XDocument.Load(new MemoryStream(xml.ToArray())).Root;
            Assert.Equal(XName.Get("ListOfBundleInfo", Namespaces.StackerIIXsd), list.Name);
            Assert.Equal(XName.Get("BundleInfo", Namespaces.StackerIIXsd), Assert.Single(list.Elements()).Name);
        }
    }
}
