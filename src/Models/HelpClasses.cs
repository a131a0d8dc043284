/*
 * Declares an empty internal class with no members or behavior.
 */
namespace rensanor.Models
{
    class HelpClasses
    {
       
    }
}
