/*
 * Integer-keyed variant of the core store: it starts with no values and turns text keys into ints.
 */
using System.Collections;
using System.Collections.Generic;


namespace PlayerIOClient.Internal
{
    // This maps ints to values

    internal class IntKeyCore : identifier493<int>
    {        
        public override void AddInitialValues(IDictionary<int, identifier503> dict)
        {
        }
        
        
        /// <summary>
        /// "3" becomes 3, while text that does not parse becomes -1, the same key that "-1" gives.
        /// </summary>
        public override int MakeKey(string value)
        {
            int key;
            return int.TryParse(value, out key) ? key : -1;
        }
    }
    
    
}
