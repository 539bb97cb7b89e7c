/*
 * Declares an empty class that carries no data or behaviour.
 */
namespace Azubi_Model;

public class Upload
{
}
