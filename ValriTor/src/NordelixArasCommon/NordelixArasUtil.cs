/*
 * Defines an exception that can carry a server error item, and a base class for clients that share
 * one NordelixSession. The base class makes lock and unlock calls idempotent and turns failures
 * into an XML error fragment. Each AddSoapFaultResponse overload builds its fragment in a fresh
 * XmlDocument and appends the markup to the caller's string, so calls in sequence concatenate
 * several error elements.
 */
using System;
using Aras.LORDEREL;
using NordelixArasCommon;
using System.Xml;

namespace NordelixArasCommon
{
	public class NordelixException : ApplicationException
	{
		/// <summary>
		/// Stays null when only a message is given; the other two constructors set it.
		/// </summary>
		private Item _ErrorItem;
		public NordelixException(string message) : base(message)
		{

		}
		public NordelixException(string message, Item ErrorItem)
			: base(message)
		{
			this._ErrorItem = ErrorItem;
		}
		/// <summary>
		/// The message comes from the item's error string, so ErrorItem must not be null here.
		/// </summary>
		public NordelixException(Item ErrorItem)
			: base(ErrorItem.getErrorString())
		{
			this._ErrorItem = ErrorItem;
		}
		public Item ErrorItem
		{
			get
			{
				return _ErrorItem;
			}
		}

	}
}

namespace ValriTor
{
	public abstract class NordelixCommonClient
	{
 		/// <summary>
 		/// Set once by the constructor; derived clients reach login state and logging through the
 		/// Session property.
 		/// </summary>
 		private readonly NordelixSession _Session;

		internal NordelixSession Session
		{
			get { return _Session; } 
		}

        protected NordelixCommonClient(NordelixSession Session)
		{
			this._Session = Session;
		}
		public Item LockItem(Item ItemObj)
		{
			// A lock status of 1 returns the item as is; every other value goes to lockItem, and
			// its result replaces the item.
			if (ItemObj.getLockStatus() == 1)
				return ItemObj;
			return ItemObj.lockItem();
		}
		public Item UnlockItem(Item ItemObj)
		{
			// Mirror of LockItem: only status 1 leads to unlockItem, and any other status returns
			// the item untouched.
			if (ItemObj.getLockStatus() != 1)
				return ItemObj;
			return ItemObj.unlockItem();
		}
        public void AddSoapFaultResponse(Exception Response, ref string ResponseString)
		{
			XmlDocument SoapFaultResult = new XmlDocument();
			XmlElement ErrorElement = SoapFaultResult.CreateElement("error");
			SoapFaultResult.AppendChild(ErrorElement);
			XmlElement SoapFaultElement = SoapFaultResult.CreateElement("soapFault");
			ErrorElement.AppendChild(SoapFaultElement);

			XmlElement FaultCodeElement = SoapFaultResult.CreateElement("soapFaultCode");
			// ToString yields the exception type, message and stack trace, so this element holds
			// more than a code.
			FaultCodeElement.InnerText = Response.ToString();
			SoapFaultElement.AppendChild(FaultCodeElement);

			XmlElement FaultStringElement = SoapFaultResult.CreateElement("soapFaultString");
			FaultStringElement.InnerText = Response.Message;
			SoapFaultElement.AppendChild(FaultStringElement);
			if (Response.InnerException != null)
			{
				XmlElement FaultDetailElement = SoapFaultResult.CreateElement("soapFaultDetail");
				FaultDetailElement.InnerText = Response.InnerException.ToString();
				SoapFaultElement.AppendChild(FaultDetailElement);
			}
			// InnerXml carries no XML declaration, which lets several fragments be appended;
			// WriteResponseFile adds the header once in front.
			ResponseString += SoapFaultResult.InnerXml;
		}        
		
		
		public void AddSoapFaultResponse(Item Response, ref string ResponseString)
		{
			XmlDocument SoapFaultResult = new XmlDocument();
			XmlElement ErrorElement = SoapFaultResult.CreateElement("error");
			SoapFaultResult.AppendChild(ErrorElement);
			XmlElement SoapFaultElement = SoapFaultResult.CreateElement("soapFault");
			ErrorElement.AppendChild(SoapFaultElement);

			// A null item still produces a fault, but with only a fixed string and no code, detail
			// or server response.
			if (Response == null)
			{
				XmlElement FaultStringElement = SoapFaultResult.CreateElement("soapFaultString");
				FaultStringElement.InnerText = "Response is NULL !";
				SoapFaultElement.AppendChild(FaultStringElement);
			}
			else
			{
				XmlElement FaultCodeElement = SoapFaultResult.CreateElement("soapFaultCode");
				FaultCodeElement.InnerText = Response.getErrorCode();
				SoapFaultElement.AppendChild(FaultCodeElement);

				XmlElement FaultStringElement = SoapFaultResult.CreateElement("soapFaultString");
				FaultStringElement.InnerText = Response.getErrorString();
				SoapFaultElement.AppendChild(FaultStringElement);

				XmlElement FaultDetailElement = SoapFaultResult.CreateElement("soapFaultDetail");
				FaultDetailElement.InnerText = Response.getErrorDetail();
				SoapFaultElement.AppendChild(FaultDetailElement);
				// responseFromServer sits beside soapFault under error, and falls back to the
				// error string when the item's result is null or empty.
				XmlElement ResponseFromServer = SoapFaultResult.CreateElement("responseFromServer");
				String TempResult = Response.getResult();
				ResponseFromServer.InnerText = (String.IsNullOrEmpty(TempResult)) ? Response.getErrorString() : TempResult;
				ErrorElement.AppendChild(ResponseFromServer);
			}
			ResponseString += SoapFaultResult.InnerXml;
		}        
	}
}
