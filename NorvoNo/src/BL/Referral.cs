/*
 * Carries a referral code, its URL, and three decimal amounts for discount, credit threshold and
 * credit, serialized by protobuf; the type holds no logic.
 */
using ProtoBuf;
using System;

namespace NorvoNo.BL
{
    /// <summary>
	/// Referral Entity Root Class
	/// </summary>
	[Serializable]
    [ProtoContract]
    public class Referral
    {
        [ProtoMember(1)] public string CODE { get; set; }
        [ProtoMember(2)] public decimal DISCOUNT_AMOUNT { get; set; }
        [ProtoMember(3)] public decimal CREDIT_THRESHOLD { get; set; }
        [ProtoMember(4)] public decimal CREDIT_AMOUNT { get; set; }
        [ProtoMember(5)] public string URL { get; set; }
    }
}
