/*
 * Four flags showing which order kinds are enabled; each is false unless set.
 */
namespace WelnoZa.Services.DTOs
{
  public class StarsOrdersSettings
  {
    public bool VideoOrderEnable { get; set; }
    public bool AdvertisingOrderEnable { get; set; }
    public bool EventsOrderEnable { get; set; }
    public bool OtherOrderEnable { get; set; }

  }
}
