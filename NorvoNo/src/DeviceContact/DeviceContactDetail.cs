using System;
using System.Collections.Generic;

#if NETCOREAPP3_0
#nullable enable
#endif

namespace NorvoNo.DeviceContact
{
  public class DeviceContactDetail
  {
    public string? Salutation { get; set; }

    public string? FirstName { get; set; }

    public string? LastName { get; set; }

    public string? OrganizationName { get; set; }

    public string? JobTitle { get; set; }

    public string? Email { get; set; }

    public string? Phone { get; set; }

    public string? PhoneAssistant { get; set; }

    public string? PhoneFax { get; set; }

    public string? PhoneHome { get; set; }

    public string? PhoneMobile { get; set; }

    public string? PhoneOther { get; set; }

    public string? Website { get; set; }

    public string? Address1_Street { get; set; }

    public string? Address1_City { get; set; }

    public string? Address1_State { get; set; }

    public string? Address1_Postcode { get; set; }

    public string? Address1_Country { get; set; }

    public string? Address2_Street { get; set; }

    public string? Address2_City { get; set; }

    public string? Address2_State { get; set; }

    public string? Address2_Postcode { get; set; }

    public string? Address2_Country { get; set; }

    public List<string>? Tags { get; set; }

    public bool Address1HasValue { get { return ToAddressInfo(1).HasValue(); } }
    public bool Address2HasValue { get { return ToAddressInfo(2).HasValue(); } }

    public NorvoNo.BL.AddressInfo ToAddressInfo(int index)
    {
      if (index <= 0 || index > 2)
        throw new ArgumentOutOfRangeException("index");

      NorvoNo.BL.AddressInfo result;

      switch (index)
      {
        case 1:
          result = new NorvoNo.BL.AddressInfo()
          {
            STREET = Address1_Street,
            CITY = Address1_City,
            STATE = Address1_State,
            POSTCODE = Address1_Postcode,
            COUNTRY = Address1_Country
          };
          break;
        case 2:
          result = new NorvoNo.BL.AddressInfo()
          {
            STREET = Address2_Street,
            CITY = Address2_City,
            STATE = Address2_State,
            POSTCODE = Address2_Postcode,
            COUNTRY = Address2_Country
          };
          break;
        default:
          throw new NotImplementedException();
      }

      return result;
    }
  }
}
