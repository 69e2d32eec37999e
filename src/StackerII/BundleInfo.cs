using System;
#region Using Directives
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnifiedAutomation.UaBase;
#endregion

namespace GARMEREX.StackerII
{
    #region BundleInfo Class

    /// <summary>
    /// This Structure is transferring the data of a measured bundle of wood
    /// </summary>
    [DataContract(Namespace = Namespaces.StackerIIXsd)]
    public partial class BundleInfo : IEncodeable, ICloneable
    {
        #region Private Fields
        private string m_BatchCode;
        private string m_BundleCode;
        private short m_BoardCount;
        private short m_BoardLength;
        private short m_BoardThickness;
        private short m_BoardWidth;
        #endregion
    
        #region Public Properties
        /// <summary>
        /// The BatchCode
        /// </summary>
        [DataMember(Name="BatchCode", IsRequired=false, Order=1)]
        public string BatchCode
        {
            get { return m_BatchCode;  }
            set { m_BatchCode = value;  }
        }
    
        /// <summary>
        /// The BundleCode
        /// </summary>
        [DataMember(Name="BundleCode", IsRequired=false, Order=2)]
        public string BundleCode
        {
            get { return m_BundleCode;  }
            set { m_BundleCode = value;  }
        }
    
        /// <summary>
        /// The BoardCount
        /// </summary>
        [DataMember(Name="BoardCount", IsRequired=false, Order=3)]
        public short BoardCount
        {
            get { return m_BoardCount;  }
            set { m_BoardCount = value;  }
        }
    
        /// <summary>
        /// The BoardLength
        /// </summary>
        [DataMember(Name="BoardLength", IsRequired=false, Order=4)]
        public short BoardLength
        {
            get { return m_BoardLength;  }
            set { m_BoardLength = value;  }
        }
    
        /// <summary>
        /// The BoardThickness
        /// </summary>
        [DataMember(Name="BoardThickness", IsRequired=false, Order=5)]
        public short BoardThickness
        {
            get { return m_BoardThickness;  }
            set { m_BoardThickness = value;  }
        }
    
        /// <summary>
        /// The BoardWidth
        /// </summary>
        [DataMember(Name="BoardWidth", IsRequired=false, Order=6)]
        public short BoardWidth
        {
            get { return m_BoardWidth;  }
            set { m_BoardWidth = value;  }
        }


        /// <summary>
        /// Gets the id used to identify the DataType.
        /// </summary>
        public virtual ExpandedNodeId TypeId
        {
            get { return DataTypeIds.BundleInfo; }
        }

        /// <summary>
        /// Gets the id used to identify the default binary encoding.
        /// </summary>
        public virtual ExpandedNodeId BinaryEncodingId
        {
            get { return ObjectIds.BundleInfo_Encoding_DefaultBinary; }
        }

        /// <summary>
        /// Gets the id used to identify the default XML encoding.
        /// </summary>
        public virtual ExpandedNodeId XmlEncodingId
        {
            get { return ObjectIds.BundleInfo_Encoding_DefaultXml; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The default constructor.
        /// </summary>
        public BundleInfo()
        {
            Initialize();
        }

        /// <summary>
        /// Called when the object is created by the serializer.
        /// </summary>
        [OnDeserializing]
        private void Initialize(StreamingContext context)
        {
            // The serializer does not run constructors, so this resets the fields to their
            // defaults before deserialization fills them.
            Initialize();
        }

        /// <summary>
        /// Sets private members to default values.
        /// </summary>
        private void Initialize()
        {
            m_BatchCode = null;
            m_BundleCode = null;
            m_BoardCount = 0;
            m_BoardLength = 0;
            m_BoardThickness = 0;
            m_BoardWidth = 0;
        }
        #endregion

        #region IEncodeable Members
        /// <summary>
        /// Writes the object to an encoder.
        /// </summary>
        public virtual void Encode(IEncoder encoder)
        {
            // Pushing the schema namespace makes the field names below resolve in the StackerII
            // types namespace for XML encoding; every push must be matched by the pop at the end.
            encoder.PushNamespace(Namespaces.StackerIIXsd);
            // The write order must match the read order in Decode and the structure layout in the
            // model, since binary encoding has no field names; reordering or inserting a field
            // breaks clients built from the model.
            encoder.WriteString("BatchCode", BatchCode);
            encoder.WriteString("BundleCode", BundleCode);
            // Board values are Int16, so each ranges from -32768 to 32767; a larger measurement
            // cannot be carried without changing the DataType in the model as well.
            encoder.WriteInt16("BoardCount", BoardCount);
            encoder.WriteInt16("BoardLength", BoardLength);
            encoder.WriteInt16("BoardThickness", BoardThickness);
            encoder.WriteInt16("BoardWidth", BoardWidth);
            encoder.PopNamespace();
        }

        /// <summary>
        /// Reads the object from an encoder.
        /// </summary>
        public virtual void Decode(IDecoder decoder)
        {
            decoder.PushNamespace(Namespaces.StackerIIXsd);
            // A null string is decoded back as null, so a missing batch or bundle code is distinct
            // from an empty one.
            BatchCode = decoder.ReadString("BatchCode");
            BundleCode = decoder.ReadString("BundleCode");
            BoardCount = decoder.ReadInt16("BoardCount");
            BoardLength = decoder.ReadInt16("BoardLength");
            BoardThickness = decoder.ReadInt16("BoardThickness");
            BoardWidth = decoder.ReadInt16("BoardWidth");
            decoder.PopNamespace();
        }

        /// <summary>
        /// Checks if two objects are equal.
        /// </summary>
        public virtual bool IsEqual(IEncodeable encodeable)
        {
            if (Object.ReferenceEquals(this, encodeable))
            {
                return true;
            }

            // An object of any other encodeable type is never equal, even with matching content.
            BundleInfo value = encodeable as BundleInfo;

            if (value == null)
            {
                return false;
            }

            // Fields are compared by value, so two separately built bundles with the same codes
            // and dimensions are equal.
            if (!TypeUtils.IsEqual(m_BatchCode, value.m_BatchCode)) return false;
            if (!TypeUtils.IsEqual(m_BundleCode, value.m_BundleCode)) return false;
            if (!TypeUtils.IsEqual(m_BoardCount, value.m_BoardCount)) return false;
            if (!TypeUtils.IsEqual(m_BoardLength, value.m_BoardLength)) return false;
            if (!TypeUtils.IsEqual(m_BoardThickness, value.m_BoardThickness)) return false;
            if (!TypeUtils.IsEqual(m_BoardWidth, value.m_BoardWidth)) return false;

            return true;
        }

        /// <summary>
        /// Creates a deep copy of the object.
        /// </summary>
        public virtual object Clone()
        {
            // MemberwiseClone already copies the value fields; the explicit copies below keep
            // every field going through the same cloning path when fields are added.
            BundleInfo clone = (BundleInfo)MemberwiseClone();

            clone.m_BatchCode = (string)TypeUtils.Clone(this.m_BatchCode);
            clone.m_BundleCode = (string)TypeUtils.Clone(this.m_BundleCode);
            clone.m_BoardCount = (short)TypeUtils.Clone(this.m_BoardCount);
            clone.m_BoardLength = (short)TypeUtils.Clone(this.m_BoardLength);
            clone.m_BoardThickness = (short)TypeUtils.Clone(this.m_BoardThickness);
            clone.m_BoardWidth = (short)TypeUtils.Clone(this.m_BoardWidth);

            return clone;
        }
        #endregion
    }
    #endregion

    #region BundleInfoCollection Class
    /// <summary>
    /// A collection of BundleInfo objects.
    /// </summary>
    [CollectionDataContract(Name = "ListOfBundleInfo", Namespace = Namespaces.StackerIIXsd, ItemName = "BundleInfo")]
    public partial class BundleInfoCollection : List<BundleInfo>, ICloneable
    {
        #region Constructors
        /// <summary>
        /// Initializes the collection with default values.
        /// </summary>
        public BundleInfoCollection() {}

        /// <summary>
        /// Initializes the collection with an initial capacity.
        /// </summary>
        public BundleInfoCollection(int capacity) : base(capacity) {}

        /// <summary>
        /// Initializes the collection with another collection.
        /// </summary>
        public BundleInfoCollection(IEnumerable<BundleInfo> collection) : base(collection) {}
        #endregion

        #region Operators
        /// <summary>
        /// Converts an array to a collection.
        /// </summary>
        public static implicit operator BundleInfoCollection(BundleInfo[] values)
        {
            if (values != null)
            {
                return new BundleInfoCollection(values);
            }

            // A null array becomes an empty collection, whereas the opposite conversion below
            // turns a null collection into a null array.
            return new BundleInfoCollection();
        }

        /// <summary>
        /// Converts a collection to an array.
        /// </summary>
        public static explicit operator BundleInfo[](BundleInfoCollection values)
        {
            if (values != null)
            {
                return values.ToArray();
            }

            return null;
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Creates a deep copy of the collection.
        /// </summary>
        public object Clone()
        {
            BundleInfoCollection clone = new BundleInfoCollection(this.Count);

            for (int ii = 0; ii < this.Count; ii++)
            {
                // Each element is cloned on its own so that changing a bundle in the copy leaves
                // the original list untouched.
                clone.Add((BundleInfo)TypeUtils.Clone(this[ii]));
            }

            return clone;
        }
        #endregion
    }
    #endregion
}
