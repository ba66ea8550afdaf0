/*
 * Even-odd ray test: reports whether integer point (testx, testy) lies inside the polygon whose
 * nvert vertices are the rows [x, y] of vertices.
 */
namespace MineRel
{
    static class pointInPolygon
    {
        public static bool pointCheckMM(int nvert, int[,] vertices, int testx, int testy)
        {
            int i, j;
            int yAxis = 0;
            bool insideOrNot = false;
            for (i = 0, j = nvert - 1; i < nvert; j = i++)
            {
                yAxis = vertices[i, 1];

                // Edge j-i must straddle testy; its crossing x is found with truncating integer
                // division before being compared with testx.
                if (((yAxis > testy) != (vertices[j, 1] > testy)) &&
                    (testx < (vertices[j, 0] - vertices[i, 0]) * (testy - vertices[i, 1]) / (vertices[j, 1] - vertices[i, 1]) + vertices[i, 0]))
                {
                    insideOrNot = !insideOrNot;
                }
            }

            return insideOrNot;
        }
    }
}
