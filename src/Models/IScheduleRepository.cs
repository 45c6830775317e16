/*
 * Declares schedule operations: listing, adding, a second listing for deletion, and deleting by
 * integer id.
 */
using System.Collections.Generic;
using System.Web;

namespace melveRex.Models
{
    public interface IScheduleRepository
    {
        List<schedule> viewShedule();
        void onAdd(schedule s);
        List<schedule> deleteShedule();
        void onDelete(int Id);
    }
}
