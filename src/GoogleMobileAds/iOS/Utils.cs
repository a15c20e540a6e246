/*
 * Builds a native iOS ad request from a managed AdRequest and returns its IntPtr handle.
 * BuildAdRequest creates the native request through Externs, then copies keywords, test devices,
 * extras and a fixed request agent onto it. Birthday, gender and the child-directed tag are copied
 * only when they hold a value.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.iOS
{
  internal class Utils
  {
    public Utils()
    {
    }

    // Build an iOS version of the AdRequest object.
    public static IntPtr BuildAdRequest(AdRequest request)
    {
      // Create native AdRequest objects.
      IntPtr requestPtr = Externs.GADUCreateRequest();

      foreach (string keyword in request.Keywords)
      {
        Externs.GADUAddKeyword(requestPtr, keyword);
      }

      foreach (string testDevice in request.TestDevices)
      {
        Externs.GADUAddTestDevice(requestPtr, testDevice);
      }

      if (request.Birthday != null)
      {
        // The null check above guarantees a value here; only year, month and day cross to native
        // code, so any time of day is dropped.
        DateTime birthday = request.Birthday.GetValueOrDefault();
        Externs.GADUSetBirthday(
            requestPtr,
            birthday.Year,
            birthday.Month,
            birthday.Day);
      }

      if (request.Gender != null)
      {
        // The gender enum crosses to native code as its underlying integer.
        Externs.GADUSetGender(requestPtr, (int)request.Gender.GetValueOrDefault());
      }

      if (request.TagForChildDirectedTreatment != null)
      {
        Externs.GADUTagForChildDirectedTreatment(
            requestPtr,
            request.TagForChildDirectedTreatment.GetValueOrDefault());
      }

      foreach (KeyValuePair<string, string> pair in request.Extras)
      {
        Externs.GADUSetExtra(
            requestPtr,
            pair.Key,
            pair.Value);
      }

      // Set last, after every request field, so the native request carries this agent string.
      const string pluginVersion = "unity-3.0.3";
      Externs.GADUSetRequestAgent(requestPtr, pluginVersion);

      return requestPtr;
    }
  }
}
