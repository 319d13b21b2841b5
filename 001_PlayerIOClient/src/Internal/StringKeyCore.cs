/*
 * String-keyed variant of the core store used by BuyItemInfo: keys are taken as given, and no
 * initial values are added.
 */
using System.Collections;
using System.Collections.Generic;


namespace PlayerIOClient.Internal
{
    internal class StringKeyCore : identifier493<string>
    {
        public override void AddInitialValues(IDictionary<string, identifier503> dict)
        {
        }
        
        
        public override string MakeKey(string value)
        {
            return value;
        }
    }
}
