/*
 * Reads the route table into a list that keeps file order. GetAllRoutes returns that same list
 * rather than a copy, so a caller that changes it changes what every later caller sees.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// The voyage routes (route.csv), in their order.
    /// </summary>
    public class RouteD
    {
        public static RouteD Instance = new RouteD();

        private List<RouteTemplate> routes = new List<RouteTemplate>();

        public RouteD()
        {
            foreach (CsvRow row in CsvReader.Read("route"))
            {
                // Rows are not keyed, so routes with a repeated RouteID all stay in the list.
                routes.Add(new RouteTemplate
                {
                    RouteID = row.Int("RouteID"),
                    Name = row.Str("Name"),
                    MainChapter = row.Int("MainChapter"),
                    SubChapter = row.Int("SubChapter"),
                    Resource = row.IntLists("Resource"),
                });
            }
        }

        public List<RouteTemplate> GetAllRoutes()
        {
            return routes;
        }
    }
}
