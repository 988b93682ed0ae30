/* Stand-in for the native Triangulate library (which can't be had here), with the calls the program makes: it creates
   and frees the library's one triangulation object at start, before each contour or relief run and at close, and
   cancels a running calculation. The program hands it no data (its triangles come from the C# Delaunay helper), so
   there is never a calculation to run or cancel. */
#define TRIANGULATION_RC_OK 0
#define TRIANGULATION_RC_EXIST 1
#define TRIANGULATION_RC_NO_EXIST 2

static int created;

int TriangulationCreate(void)
{
    if (created)
        return TRIANGULATION_RC_EXIST;
    created = 1;
    return TRIANGULATION_RC_OK;
}

int TriangulationDelete(void)
{
    if (!created)
        return TRIANGULATION_RC_NO_EXIST;
    created = 0;
    return TRIANGULATION_RC_OK;
}

int TriangulationCancel(void)
{
    return created ? TRIANGULATION_RC_OK : TRIANGULATION_RC_NO_EXIST;
}
