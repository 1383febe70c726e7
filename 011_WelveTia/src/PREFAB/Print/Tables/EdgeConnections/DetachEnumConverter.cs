/*
 * Turns a DetachEnum value into display text for edge-connection tables. None maps to
 * defaultLanguage.No with its first letter upper-cased. Each of the six local-direction
 * compression and tension values maps to the string of the same name on the edge-connections
 * language object. Any other value yields an empty string.
 */
using Common.ExtensionMethods;
using Common.Language.Default;
using Domain.DataTransferObject.Enums;
using Domain.Language.EdgeConnections;

namespace PREFAB.Print.Tables.EdgeConnections
{
    public class DetachEnumConverter
    {
        #region Private Attributes
        /// <summary>
        /// Both language objects are created once per converter and read on each call.
        /// </summary>
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly EdgeConnectionsLanguage edgeConnectionsLanguage = new EdgeConnectionsLanguage();
        #endregion

        #region Public Methods
        public string ToString(DetachEnum detach)
        {
            // Stays empty for any value not listed in the switch, so unknown values print as a
            // blank cell rather than failing.
            var detachString = ""; 
            switch (detach)
            {
                case DetachEnum.None:
                    // Only this case passes through UppercaseFirst; the direction strings are
                    // returned exactly as the language object holds them.
                    detachString = defaultLanguage.No.UppercaseFirst();
                    break;
                case DetachEnum.XLocalDirectionCompression:
                    detachString = edgeConnectionsLanguage.XLocalDirectionCompression;
                    break;
                case DetachEnum.XLocalDirectionTension:
                    detachString = edgeConnectionsLanguage.XLocalDirectionTension;
                    break;
                case DetachEnum.YLocalDirectionCompression:
                    detachString = edgeConnectionsLanguage.YLocalDirectionCompression;
                    break;
                case DetachEnum.YLocalDirectionTension:
                    detachString = edgeConnectionsLanguage.YLocalDirectionTension;
                    break;
                case DetachEnum.ZLocalDirectionCompression:
                    detachString = edgeConnectionsLanguage.ZLocalDirectionCompression;
                    break;
                case DetachEnum.ZLocalDirectionTension:
                    detachString = edgeConnectionsLanguage.ZLocalDirectionTension;
                    break;
            }

            return detachString;
        }
        #endregion
    }
}
