/*
 * Parses a string into a Guid. It returns Guid.Empty for null or empty input and, after logging,
 * for text the Guid constructor rejects, so callers cannot tell a bad string from an empty one.
 */
using System;

namespace Common
{
    public class GuidPlus
    {
        public static Guid StringToGuid(string strGuid)
        {
            Guid guid = Guid.Empty;

            if (!String.IsNullOrEmpty(strGuid))
            {
                try
                {
                    guid = new Guid(strGuid);
                }
                catch (Exception ex)
                {
                    Logs.Error(ex);
                    
                }
            }

            return guid;
        }
    }
}
