/*
 * Passes GDPR consent values to the InMobi mediation adapter as string pairs.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Common.Mediation.InMobi
{
    public interface IInMobiClient
    {
        void UpdateGDPRConsent(Dictionary<string, string> consentObject);
    }
}
