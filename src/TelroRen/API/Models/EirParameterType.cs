/*
 * Names the two kinds of EirParameterType value: parameter and property.
 */
namespace TelroRen.API.Models
{
    public enum EirParameterType
    {
        parameter,
        property
    }

    
}
