/*
 * Lists native ad kinds; CustomTemplate is the only member.
 */
using UnityEngine;

using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    };

}
