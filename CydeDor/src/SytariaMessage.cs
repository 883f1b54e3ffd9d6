/*
 * Wraps a payload in an XML envelope that ChatEncryption can encrypt. The constructor builds a
 * document with a declaration and a SytariaMessageRoot element, then loads the payload into a Data
 * element, decrypting it first when its Encrypted attribute is true. Generate attaches Data, or an
 * encrypted copy of it, under the root and returns the document text. Extract reverses this,
 * creating one message per child element of the root.
 */
using System;
using HelperLibrary;
using EBLP;
using System.Xml;

namespace CydeDor
{
    public class SytariaMessage
    {
        #region Const
        protected const string EncryptedTag = "Encrypted";
        protected const string DataTag = "Data";
        protected const string SytariaMessageRoot = "SytariaMessageRoot";
        #endregion

        #region Private Variables
        private ChatEncryption enc;
        #endregion

        #region Protected Variables
        protected XmlDocument doc;
        protected XmlElement rootEle;
        protected XmlElement data;
        #endregion

        #region Public Properties
        public ChatEncryption Enc { get => enc; set => enc = value; }

        public XmlElement Data
        {
            get { return this.data; }
            protected set { this.data = value; }
        }
        #endregion

        #region Public Common Variables
        public bool IsEncrypted
        {
            get
            {
                // Requires the Encrypted attribute on Data, which every constructor path sets.
                // Convert.ToBoolean accepts the True or False text that the setter writes.
                return Convert.ToBoolean(Data.Attributes[EncryptedTag].Value);
            }
            set
            {
                Data.SetAttribute(EncryptedTag, Convert.ToString(value));
            }
        }
        #endregion

        #region Constructors

        public SytariaMessage() : this(null, (ChatEncryption)null) { }
        public SytariaMessage(XmlElement rawDataEle, ChatEncryption enc)
        {
            if (enc == null)
            {
                this.Enc = new ChatEncryption();
            }
            else
            {
                this.Enc = enc;
            }
            doc = new XmlDocument();
            XmlNode xnode = doc.CreateNode(XmlNodeType.XmlDeclaration, String.Empty, String.Empty);
            doc.AppendChild(xnode);
            rootEle = doc.CreateElement(SytariaMessageRoot);
            doc.AppendChild(rootEle);
            if (rawDataEle == null)
            {
                data = doc.CreateElement(DataTag);
                data.SetAttribute(EncryptedTag, Convert.ToString(false));
            }
            else
            {
                // rawDataEle must carry an Encrypted attribute; otherwise reading it throws
                // NullReferenceException.
                if (Convert.ToBoolean(rawDataEle.Attributes[EncryptedTag].Value))
                {
                    data = doc.CreateElement(DataTag);
                    // The decrypted text is parsed as inner XML. Marking the message encrypted
                    // makes Generate encrypt it again.
                    data.InnerXml = Enc.DecryptStr(rawDataEle.InnerText, false);
                    IsEncrypted = true;
                }
                else
                {
                    // Plain data is imported as a copy owned by this message's document.
                    data = (XmlElement)doc.ImportNode(rawDataEle, true);
                }
            }
        }
        #endregion

        #region Common Methods
        public string Generate()
        {
            // Clearing the root first lets Generate run repeatedly without stacking Data elements.
            this.rootEle.RemoveAll();
            if (this.IsEncrypted)
            {
                XmlElement encData = doc.CreateElement(DataTag);
                encData.SetAttribute(EncryptedTag, Convert.ToString(true));
                // Only the payload is encrypted. It is placed as text inside a new Data element
                // with Encrypted set to True, which is the shape the constructor decrypts.
                encData.InnerText = this.enc.EncryptStr(Data.InnerXml, false);
                this.rootEle.AppendChild(encData);
            }
            else
            {
                this.rootEle.AppendChild(Data);
            }

            return this.doc.OuterXml;
        }

        public static ArrayList<SytariaMessage> Extract(string rawMsgs, ChatEncryption enc)
        {
            ArrayList<SytariaMessage> rst = new ArrayList<SytariaMessage>();

            XmlDocument doc = new XmlDocument();
            // Disabling the resolver keeps LoadXml from fetching external DTDs or entities.
            doc.XmlResolver = null;
            doc.LoadXml(rawMsgs);

            // Index 1 assumes the first top-level node is the XML declaration, as Generate writes
            // it. Every child of the root must be an element, since a text or comment node fails
            // the cast.
            foreach (XmlElement ele in doc.ChildNodes[1])
            {
                rst.Add(new SytariaMessage(ele, enc));
            }

            return rst;
        }
        #endregion
    }
}
