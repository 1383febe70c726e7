/*
 * Declares a single check that reports, as a bool, whether a file is valid.
 */
using System.Xml.Schema;

namespace Domain.Validation
{
    public interface IStruXMLValidator
    {
        bool IsFileValid(string errors);


    }
   
}
