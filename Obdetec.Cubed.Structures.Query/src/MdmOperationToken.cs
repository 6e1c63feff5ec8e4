/*
 * Carries one operation token string, written as the token attribute of an MdmOperationToken
 * element. The empty constructor lets XmlSerializer create it when reading.
 */
using System;
using System.Xml.Serialization;

namespace Obdetec.Cubed.Structures.Query
{
	/**
         * Operation token
         * e.g. <MdmOperationToken token="12345" />
         */
	[Serializable()]
	[System.Xml.Serialization.XmlRoot("MdmOperationToken")]
	public class MdmOperationToken
	{
        private string token;

		[XmlAttribute("token")]
		public string Token
		{
			get { return token; }
			set { token = value; }
		}

        public MdmOperationToken()
		{
   		}
    }
}
