using ProtoBuf;
using System;

namespace NorvoNo.BL
{
    /// <summary>
    /// A Country object is Country lookup value.
    /// </summary>
    [ProtoContract]
    [Serializable]
    [NorvoNo.Glider.EndPoint("Countries")]
    [NorvoNo.Glider.Parser(AutoGenerateID = true)]
    public class Country : NorvoNo.BL.Contracts.BusinessEntityBase, NorvoNo.BL.Contracts.IEntityId
	{
		#region Properties

        /// <summary>
        /// Country name
        /// </summary>
        [ProtoMember(1)]
        public string COUNTRY_NAME { get; set; }

        /// <summary>
        /// The country name serves as the text id; the parser is set to generate ids automatically
        /// for this lookup.
        /// </summary>
        public override string EntityTextId
        {
            get
            {
                return COUNTRY_NAME;
            }

            set
            {
                COUNTRY_NAME = value;
            }
        }

        /// <summary>
        /// Country label or abbreviation
        /// </summary>
        [ProtoMember(2)]
        public string COUNTRY_LABEL { get; set; }

        #endregion
        #region Read Only Properties

        /// <summary>
        /// Countries carry no numeric id: the getter always returns 0 and the setter discards the
        /// value, so EntityId cannot tell countries apart.
        /// </summary>
        public long EntityId
        {
            get
            {
                // Not used
                return 0;
            }

            set
            {
                // Not used
            }
        }

		#endregion

		/// <summary>
		/// Overrides the default ToString implemetation to return the string representation of the entity
		/// </summary>
		/// <returns>Returns name of the Country</returns>
		public override string ToString()
		{
			// Returns null when COUNTRY_NAME is not set.
			return COUNTRY_NAME;
		}

	}
}
