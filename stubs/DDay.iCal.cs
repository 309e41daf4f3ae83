// Stand-in for DDay.iCal, the iCalendar library that no registry here serves: the sources name its namespace and use none of its types.
namespace DDay.iCal
{
}
