using ProtoBuf;
using System;

namespace NorvoNo.BL
{
	/// <summary>
	/// A Currency object is a Currency lookup value.
	/// </summary>
	[ProtoContract]
	[Serializable]
	 [NorvoNo.Glider.EndPoint("Currencies")]
	 [NorvoNo.Glider.Parser(AutoGenerateID = true)]
   	public class Currency : NorvoNo.BL.Contracts.BusinessEntityBase, NorvoNo.BL.Contracts.IEntityId
	{
		#region Properties

        /// <summary>
        /// Currency code
		/// </summary>
        [ProtoMember(1)]
        public string CURRENCY_CODE { get; set; }

        /// <summary>
        /// Currency symbol
        /// </summary>
        [ProtoMember(2)]
        public string CURRENCY_SYMBOL { get; set; }

        #endregion

        #region Read Only Properties

		/// <summary>
		/// The currency code serves as the text id.
		/// </summary>
		public override string EntityTextId
		{
			get
			{
				return CURRENCY_CODE;
			}

			set
			{
				CURRENCY_CODE = value;
			}
		}

		/// <summary>
		/// Currencies are told apart by their code; the numeric id is the generated ID.
		/// </summary>
		public long EntityId
		{
			get { return ID; }
			set { ID = value; }
		}

		#endregion

		/// <summary>
		/// Overrides the default ToString implemetation to return the string representation of the entity
		/// </summary>
		/// <returns>Returns string representation of the currency</returns>
		public override string ToString()
		{
			// Code and symbol joined by a space, e.g. "USD $"; a null part becomes empty, leaving
			// only the other part and the space.
			return CURRENCY_CODE + " " + CURRENCY_SYMBOL;
		}

	}
}
