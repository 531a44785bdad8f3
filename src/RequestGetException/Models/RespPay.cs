/*
 * Defines the XmlSerializer shape of a RespPay message. The root element is in the schema
 * namespace named on RespPay, and its Head, Meta, Txn and Resp children carry no namespace. Most
 * data is held in XML attributes that map to string properties, so nothing is parsed into numbers
 * or dates. A missing attribute or element leaves its property null. Attribute names are matched
 * case-sensitively against the property names, so renaming a property changes the XML it reads and
 * writes.
 */
using System.Xml.Serialization;

namespace RequestGetException.Models
{
    /// <summary>
    /// The root element is matched by its name and namespace together, so a RespPay element in any
    /// other namespace is not recognized as this root.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://npci.org/etc/schema/")]
    [XmlRoot(Namespace = "http://npci.org/etc/schema/", IsNullable = false)]
    public class RespPay
    {

        /// <summary>
        /// Backs the Head child element, whose attributes identify the message.
        /// </summary>
        private Head headField;

        /// <summary>
        /// Typed as object, so the Meta element's contents are deserialized as raw XML nodes rather
        /// than into a class.
        /// </summary>
        private object metaField;

        /// <summary>
        /// Backs the Txn child element, which describes the transaction and nests an EntryTxn
        /// element.
        /// </summary>
        private Txn txnField;

        /// <summary>
        /// Backs the Resp child element, which holds the result along with its nested Ref and
        /// Vehicle elements.
        /// </summary>
        private Resp respField;

        /// <remarks/>
        [XmlElement(Namespace = "")]
        public Head Head
        {
            get
            {
                return this.headField;
            }
            set
            {
                this.headField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Namespace = "")]
        public object Meta
        {
            get
            {
                return this.metaField;
            }
            set
            {
                this.metaField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Namespace = "")]
        public Txn Txn
        {
            get
            {
                return this.txnField;
            }
            set
            {
                this.txnField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Namespace = "")]
        public Resp Resp
        {
            get
            {
                return this.respField;
            }
            set
            {
                this.respField = value;
            }
        }
    }

    /// <remarks/>
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Head
    {

        /// <summary>
        /// Backs the msgId attribute. Head has four string attributes and no child elements.
        /// </summary>
        private string msgIdField;

        private string orgIdField;

        /// <summary>
        /// The timestamp is kept as the exact text received, with no date parsing or validation.
        /// </summary>
        private string tsField;

        private string verField;

        /// <remarks/>
        [XmlAttribute()]
        public string msgId
        {
            get
            {
                return this.msgIdField;
            }
            set
            {
                this.msgIdField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string orgId
        {
            get
            {
                return this.orgIdField;
            }
            set
            {
                this.orgIdField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string ts
        {
            get
            {
                return this.tsField;
            }
            set
            {
                this.tsField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string ver
        {
            get
            {
                return this.verField;
            }
            set
            {
                this.verField = value;
            }
        }
    }

    /// <remarks/>
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Txn
    {

        /// <summary>
        /// Has no XmlElement or XmlAttribute attribute, so it is serialized as a child element
        /// named EntryTxn.
        /// </summary>
        private TxnEntryTxn entryTxnField;

        private string idField;

        private string noteField;

        private string orgTxnIdField;

        private string refIdField;

        private string refUrlField;

        private string tsField;

        /// <summary>
        /// The property names type, ts and id match their lowercase XML attribute names exactly.
        /// </summary>
        private string typeField;

        private string txnLiabilityField;

        /// <remarks/>
        public TxnEntryTxn EntryTxn
        {
            get
            {
                return this.entryTxnField;
            }
            set
            {
                this.entryTxnField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string note
        {
            get
            {
                return this.noteField;
            }
            set
            {
                this.noteField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string orgTxnId
        {
            get
            {
                return this.orgTxnIdField;
            }
            set
            {
                this.orgTxnIdField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string refId
        {
            get
            {
                return this.refIdField;
            }
            set
            {
                this.refIdField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string refUrl
        {
            get
            {
                return this.refUrlField;
            }
            set
            {
                this.refUrlField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string ts
        {
            get
            {
                return this.tsField;
            }
            set
            {
                this.tsField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string txnLiability
        {
            get
            {
                return this.txnLiabilityField;
            }
            set
            {
                this.txnLiabilityField = value;
            }
        }
    }

    /// <remarks/>
    [XmlType(AnonymousType = true)]
    public class TxnEntryTxn
    {

        /// <summary>
        /// Backs the id attribute of the EntryTxn element. Each of its four values is an attribute
        /// kept as a string.
        /// </summary>
        private string idField;

        /// <summary>
        /// tsRead and ts are separate attributes and are mapped independently.
        /// </summary>
        private string tsReadField;

        private string tsField;

        private string typeField;

        /// <remarks/>
        [XmlAttribute()]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string tsRead
        {
            get
            {
                return this.tsReadField;
            }
            set
            {
                this.tsReadField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string ts
        {
            get
            {
                return this.tsField;
            }
            set
            {
                this.tsField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
    }

    /// <remarks/>
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Resp
    {

        /// <summary>
        /// Maps the nested Ref element that holds the fare and approval values.
        /// </summary>
        private RespRef refField;

        /// <summary>
        /// Maps the nested Vehicle element, which holds its detail list.
        /// </summary>
        private RespVehicle vehicleField;

        private string plazaIdField;

        private string respCodeField;

        private string resultField;

        private string tsField;

        /// <summary>
        /// Backs an attribute named FareType with a capital F, unlike the lowercase names of the
        /// other Resp attributes.
        /// </summary>
        private string fareTypeField;

        /// <remarks/>
        public RespRef Ref
        {
            get
            {
                return this.refField;
            }
            set
            {
                this.refField = value;
            }
        }

        /// <remarks/>
        public RespVehicle Vehicle
        {
            get
            {
                return this.vehicleField;
            }
            set
            {
                this.vehicleField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string plazaId
        {
            get
            {
                return this.plazaIdField;
            }
            set
            {
                this.plazaIdField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string respCode
        {
            get
            {
                return this.respCodeField;
            }
            set
            {
                this.respCodeField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string ts
        {
            get
            {
                return this.tsField;
            }
            set
            {
                this.tsField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string FareType
        {
            get
            {
                return this.fareTypeField;
            }
            set
            {
                this.fareTypeField = value;
            }
        }
    }

    /// <remarks/>
    [XmlType(AnonymousType = true)]
    public class RespRef
    {

        /// <summary>
        /// Maps the attribute TollFare, whose capital T must match the incoming XML exactly.
        /// </summary>
        private string tollFareField;

        private string approvalNumField;

        private string errCodeField;

        private string settCurrencyField;

        /// <remarks/>
        [XmlAttribute()]
        public string TollFare
        {
            get
            {
                return this.tollFareField;
            }
            set
            {
                this.tollFareField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string approvalNum
        {
            get
            {
                return this.approvalNumField;
            }
            set
            {
                this.approvalNumField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string errCode
        {
            get
            {
                return this.errCodeField;
            }
            set
            {
                this.errCodeField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string settCurrency
        {
            get
            {
                return this.settCurrencyField;
            }
            set
            {
                this.settCurrencyField = value;
            }
        }
    }

    /// <remarks/>
    [XmlType(AnonymousType = true)]
    public class RespVehicle
    {

        /// <summary>
        /// Filled from a VehicleDetails wrapper element that contains Detail items. For example,
        /// two Detail children give an array of length 2. A missing wrapper leaves the array null.
        /// </summary>
        private RespVehicleDetail[] vehicleDetailsField;

        /// <summary>
        /// Maps the attribute TID, which is spelled in capitals.
        /// </summary>
        private string tIDField;

        private string tagIdField;

        /// <remarks/>
        [XmlArrayItem("Detail", IsNullable = false)]
        public RespVehicleDetail[] VehicleDetails
        {
            get
            {
                return this.vehicleDetailsField;
            }
            set
            {
                this.vehicleDetailsField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string tagId
        {
            get
            {
                return this.tagIdField;
            }
            set
            {
                this.tagIdField = value;
            }
        }
    }

    /// <remarks/>
    [XmlType(AnonymousType = true)]
    public class RespVehicleDetail
    {

        /// <summary>
        /// Each Detail element holds a name/value pair. For example, name="A" value="B" gives name
        /// "A" and value "B".
        /// </summary>
        private string nameField;

        private string valueField;

        /// <remarks/>
        [XmlAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }


}
