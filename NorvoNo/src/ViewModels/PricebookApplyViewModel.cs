/*
 * Applies a chosen price book to the parent record of an EntityPricebook. LoadObject stores the
 * object, and Save sends its PRICEBOOK_ID to the opportunity or quotation named by
 * ParentObjectName, throwing for any other parent. LoadObject must run first because the parent
 * checks dereference Object.
 */
using System;
using NorvoNo.BL;
using NorvoNo.SAL;

namespace NorvoNo.ViewModels
{
	public class PricebookApplyViewModel : BaseViewModel
	{
		/// <summary>
		/// A PRICEBOOK_ID of 0 counts as no price book set.
		/// </summary>
		public bool HasPricebookSet => Object?.PRICEBOOK_ID != null && Object.PRICEBOOK_ID != 0;

		public bool HasEmptyItem => ForOpportunity;

		public void Save()
		{
			if (ForOpportunity)
			{
				AlrivanAPI.SetOpportunityPricebook(AlrivanServices.UserSettings.ApiKey, Object.PARENT_ID, Object.PRICEBOOK_ID);
			}
			else if (ForQuote)
			{
				AlrivanAPI.SetQuotationPricebook(AlrivanServices.UserSettings.ApiKey, Object.PARENT_ID, Object.PRICEBOOK_ID);
			}
			else
			{
				throw new NotImplementedException("Only Opportunities and Quotations supported");
			}
		}

		public void LoadObject(EntityPricebook obj)
		{
			Object = obj;
		}

		public EntityPricebook Object { get; private set; }

		/// <summary>
		/// Parent names match case-insensitively, so "opportunity" selects the opportunity call.
		/// </summary>
		bool ForOpportunity => string.Equals(Object.ParentObjectName, "Opportunity", StringComparison.OrdinalIgnoreCase);

		bool ForQuote => string.Equals(Object.ParentObjectName, "Quotation", StringComparison.OrdinalIgnoreCase);
	}
}
