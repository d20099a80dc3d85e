/*
 * Works out and formats the money value of an IWorth record from its bid amount, duration, type
 * and currency. GetValue and GetFormattedValue multiply the amount by the duration and use 1 when
 * no duration is given. The formatted form puts the currency symbol in front and adds BID_CURRENCY
 * after it. GetValueBreakdown builds a localized explanation of a time-based bid from resource
 * strings. It reads them through two services that the static constructor resolves once from
 * ServiceContainer. A bid with no type counts as fixed.
 */
using NorvoNo.Reference;
using System;

namespace NorvoNo.BL
{
    public static class WorthExtensions
    {
        /// <summary>
        /// Both services must be registered with ServiceContainer before any member of this class
        /// is first used, because they are resolved only once, in the static constructor.
        /// </summary>
        static readonly ICustomResources customResources;
        static readonly IResourceProvider resourceProvider;

        static WorthExtensions()
        {
            customResources = ServiceContainer.Resolve<ICustomResources>();
            resourceProvider = ServiceContainer.Resolve<IResourceProvider>();
        }
        
        /// <summary>
        /// A null BID_TYPE counts as fixed. Otherwise any type that contains "fixed" in any case,
        /// such as "Fixed Price", is fixed, and "per month" is not.
        /// </summary>
        public static bool GetIsFixedBid(this IWorth opp)
        {
            return opp.BID_TYPE == null || opp.BID_TYPE.ToLower().Contains("fixed");
        }
        
        /// <summary>
        /// Example: amount 250 with duration 12 gives 3000, amount 250 with no duration gives 250,
        /// and no amount gives null whatever the duration.
        /// </summary>
        public static decimal? GetValue(this IWorth opp)
        {
            if (opp.BID_DURATION != null && opp.BID_AMOUNT_DECIMAL != null)
            {
                return (decimal?)opp.BID_DURATION * opp.BID_AMOUNT_DECIMAL;
            }
            
            if (opp.BID_AMOUNT_DECIMAL != null)
            {
                return opp.BID_AMOUNT_DECIMAL * (opp.BID_DURATION ?? 1);
            }
            
            return null;
        }
        
        static string GetFormattedSymbol(Currency currency)
        {
            // A null currency or a blank symbol gives an empty prefix, so the number is shown
            // without a symbol.
            if (currency == null || string.IsNullOrEmpty(currency.CURRENCY_SYMBOL))
            {
                return string.Empty;
            }
            return currency.CURRENCY_SYMBOL;
        }

        /// <summary>
        /// N0 adds group separators and drops decimals, so under en-US 1234567 becomes "1,234,567".
        /// Null gives an empty string.
        /// </summary>
        static string GetFormattedNumber(long? amount)
        {
            if (!amount.HasValue)
            {
                return "";
            }
            return string.Format("{0:N0}", amount);
        }
        
        /// <summary>
        /// Example with symbol "$", amount 250, duration 4 and BID_CURRENCY "USD" under en-US:
        /// value is "$1,000.00" and the result is "$1,000.00 USD". With no amount the result is
        /// null.
        /// </summary>
        public static string GetFormattedValue(this IWorth opp, Currency currency)
        {
            string value = null;

            var symbol = GetFormattedSymbol(currency);

            if (opp.BID_DURATION != null && opp.BID_AMOUNT_DECIMAL != null)
            {
                value = string.Format("{0}{1:N2}", symbol, (decimal?)opp.BID_DURATION * opp.BID_AMOUNT_DECIMAL);
            }

            if (opp.BID_AMOUNT_DECIMAL != null)
            {
                value = string.Format("{0}{1:N2}", symbol, opp.BID_AMOUNT_DECIMAL * (opp.BID_DURATION ?? 1));
            }

            // BID_CURRENCY is added only when both the value text and the currency text are
            // present.
            return string.IsNullOrWhiteSpace(value) || string.IsNullOrWhiteSpace(opp.BID_CURRENCY) ? value : string.Format("{0} {1}", value, opp.BID_CURRENCY);
        }
        
        public static string GetValueBreakdown(this IWorth opp, Currency currency, WorthValueBreakdownFormat format = WorthValueBreakdownFormat.Short)
        {
            // Gives empty for a missing amount, a missing or empty type, a null currency or a
            // fixed bid, so only time-based bids go on to the breakdown.
            if (opp.BID_AMOUNT_DECIMAL == null || string.IsNullOrEmpty(opp.BID_TYPE) || currency == null || opp.GetIsFixedBid())
            {
                return string.Empty;
            }

            if (opp.GetIsFixedBid())
            {
                if (!customResources.BidType.TryGetValue(opp.BID_TYPE, out var type))
                {
                    type = opp.BID_TYPE;
                }
                switch (format)
                {
                    case WorthValueBreakdownFormat.Long:

                        return string.Format("{0}{1} {2} {3}", new object[] {
                            currency.CURRENCY_SYMBOL,
                            opp.BID_AMOUNT_DECIMAL.Value,
                            currency.CURRENCY_CODE,
                            type
                        });
                    case WorthValueBreakdownFormat.Short:
                        return string.Format("{0}{1:N2} {2}", new object[] {
                            currency.CURRENCY_SYMBOL,
                            opp.BID_AMOUNT_DECIMAL.Value,
                            currency.CURRENCY_CODE
                        });
                }
            }

            // A time-based bid with no duration has nothing to break down.
            if (opp.BID_DURATION == null)
                return string.Empty;

            string valueUnit = string.Empty, valuePeriod = string.Empty;
            // The localized words "per" and "each" are lowercased here and filled into the long
            // template further down.
            var oppPer = resourceProvider.GetLocalizedString(ResourceName.OPPORTUNITY_GHOST_VALUE_PER.ToString())?.ToLower();
            var oppEach = resourceProvider.GetLocalizedString(ResourceName.COMMON_EACH.ToString())?.ToLower();

            var isShort = format == WorthValueBreakdownFormat.Short;

            // The period is matched without regard to case. A type not listed here leaves the unit
            // and period empty, and the template still runs with blank words.
            switch (opp.BID_TYPE.ToLower())
            {
                case "per year":
                    // The short form uses the compact unit and the singular period word, while the
                    // long form uses the full unit and the plural period word.
                    valueUnit = isShort ? resourceProvider.GetLocalizedString(ResourceName.OPPORTUNITY_GHOST_VALUE_PER_YEAR_SHORT.ToString()) : resourceProvider.GetLocalizedString(ResourceName.OPPORTUNITY_GHOST_VALUE_PER_YEAR.ToString());
                    valuePeriod = isShort ? resourceProvider.GetLocalizedString(ResourceName.OPPORTUNITY_GHOST_VALUE_YEAR.ToString()) : resourceProvider.GetLocalizedString(ResourceName.OPPORTUNITY_GHOST_VALUE_YEAR_PLURAL.ToString());
                    break;
                case "per month":
                    valueUnit = isShort ? resourceProvider.GetLocalizedString(ResourceName.OPPORTUNITY_GHOST_VALUE_PER_MONTH_SHORT.ToString()) : resourceProvider.GetLocalizedString(ResourceName.OPPORTUNITY_GHOST_VALUE_PER_MONTH.ToString());
                    valuePeriod = isShort ? resourceProvider.GetLocalizedString(ResourceName.OPPORTUNITY_GHOST_VALUE_MONTH.ToString()) : resourceProvider.GetLocalizedString(ResourceName.OPPORTUNITY_GHOST_VALUE_MONTH_PLURAL.ToString());
                    break;
                case "per week":
                    valueUnit = isShort ? resourceProvider.GetLocalizedString(ResourceName.OPPORTUNITY_GHOST_VALUE_PER_WEEK_SHORT.ToString()) : resourceProvider.GetLocalizedString(ResourceName.OPPORTUNITY_GHOST_VALUE_PER_WEEK.ToString());
                    valuePeriod = isShort ? resourceProvider.GetLocalizedString(ResourceName.OPPORTUNITY_GHOST_VALUE_WEEK.ToString()) : resourceProvider.GetLocalizedString(ResourceName.OPPORTUNITY_GHOST_VALUE_WEEK_PLURAL.ToString());
                    break;
                case "per day":
                    valueUnit = isShort ? resourceProvider.GetLocalizedString(ResourceName.OPPORTUNITY_GHOST_VALUE_PER_DAY_SHORT.ToString()) : resourceProvider.GetLocalizedString(ResourceName.OPPORTUNITY_GHOST_VALUE_PER_DAY.ToString());
                    valuePeriod = isShort ? resourceProvider.GetLocalizedString(ResourceName.OPPORTUNITY_GHOST_VALUE_DAY.ToString()) : resourceProvider.GetLocalizedString(ResourceName.OPPORTUNITY_GHOST_VALUE_DAY_PLURAL.ToString());
                    break;
                case "per hour":
                    valueUnit = isShort ? resourceProvider.GetLocalizedString(ResourceName.OPPORTUNITY_GHOST_VALUE_PER_HOUR_SHORT.ToString()) : resourceProvider.GetLocalizedString(ResourceName.OPPORTUNITY_GHOST_VALUE_PER_HOUR.ToString());
                    valuePeriod = isShort ? resourceProvider.GetLocalizedString(ResourceName.OPPORTUNITY_GHOST_VALUE_HOUR.ToString()) : resourceProvider.GetLocalizedString(ResourceName.OPPORTUNITY_GHOST_VALUE_HOUR_PLURAL.ToString());
                    break;
            }

            switch (format)
            {
                case WorthValueBreakdownFormat.Long:

                    // Ten arguments fill the localized long template, and their order must match
                    // that resource's placeholders {0} to {9}.
                    return string.Format(resourceProvider.GetLocalizedString(ResourceName.OPPORTUNITY_GHOST_VALUE_BREAKDOWN_LONG_FORMAT.ToString()), new object[] {
                        currency.CURRENCY_SYMBOL,
                        opp.BID_AMOUNT_DECIMAL,
                        currency.CURRENCY_CODE,
                        oppPer.ToLower(),
                        opp.BID_DURATION,
                    	valuePeriod.ToLower(),
                    	oppEach.ToLower(),
                    	opp.BID_AMOUNT_DECIMAL,
                    	currency.CURRENCY_CODE,
                    	valueUnit.ToLower()
                    });
                case WorthValueBreakdownFormat.Short:

                    var shortFormat = resourceProvider.GetLocalizedString(ResourceName.OPPORTUNITY_GHOST_VALUE_BREAKDOWN_SHORT_FORMAT.ToString());
                    // The short form uses the unit word when the duration equals 1 and the period
                    // word otherwise, for example the month word for a duration of 6. The six
                    // arguments must line up with the short resource's placeholders.
                    return string.Format(shortFormat, new object[] {
                        opp.BID_DURATION,
                        opp.BID_DURATION == 1 ? valueUnit.ToLower() : valuePeriod.ToLower(),
                        currency.CURRENCY_SYMBOL,
                        opp.BID_AMOUNT_DECIMAL,
                        currency.CURRENCY_CODE,
                     	valueUnit.ToLower()
                    });
                default:
                    return string.Empty;
            }
        }
    }
}
