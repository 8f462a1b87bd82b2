/*
 * Shows the mediation test suite for an app id, with an ad request, and signals dismissal.
 */
using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAdsMediationTestSuite.Common
{
    public interface IMediationTestClient
    {
        event EventHandler<EventArgs> OnMediationTestSuiteDismissed;
        AdRequest AdRequest { set; }
        void Show(string appId);
    }
}
