/*
 * Static tables per store map store product IDs to shared product names, and getStoreId reverses
 * that lookup.
 */
using Boo.Lang;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class ProductsIDs : MonoBehaviour
{
        public static Hashtable VALUES = new Hash();

        public static Hashtable IOS_IDS = new Hash
        {
                {"sw_removeAds", "removeAds"}                ,
        };

        public static Hashtable AMAZON_IDS = new Hash();

        public static Hashtable GOOGLE_IDS = new Hash
        {
                {"swa_removeads", "removeAds"}                ,
        };

        /// <summary>
        /// Scans for an entry whose value equals pid and returns its key, or null if none matches;
        /// with GOOGLE_IDS and "removeAds" it returns "swa_removeads".
        /// </summary>
        public static string getStoreId(string pid, Hashtable storeIds)
        {
                string result = null;
                foreach (DictionaryEntry item in storeIds)
                {
                        if(object.Equals(item.Value, pid))
                        {
                                result = (string)item.Key;
                                break;
                        }
                }
                return result;
        }
}
