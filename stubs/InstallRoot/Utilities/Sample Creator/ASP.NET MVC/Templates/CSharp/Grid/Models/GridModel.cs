using System.Collections.Generic;

namespace $safeprojectname$.Models
{
    public class GridModel
    {
        public GridModel()
        {
            Columns = new List<string> { "Name", "City" };
        }

        public List<string> Columns { get; set; }
    }
}
