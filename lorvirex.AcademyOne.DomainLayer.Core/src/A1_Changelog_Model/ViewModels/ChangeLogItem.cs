/*
 * Declares an empty class that carries no data or behaviour.
 */
namespace A1_Changelog_Model.ViewModels;

public class ChangeLogItem
{
}
