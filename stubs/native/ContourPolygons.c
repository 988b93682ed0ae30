/* Stand-in for the native ContourPolygons library (contour polygons of a gridded surface, which can't be had here),
   with the calls the program makes: it creates and frees the library's one contour object, and reads the contours
   back after a gridded relief run. The program never hands this object a grid (its relief and contours are worked
   out in C# from Delaunay triangles), so the object holds no contours: the count is 0 and no contour index exists. */
#define CONTOUR_RC_OK 0
#define CONTOUR_RC_ERROR -1
#define CONTOUR_RC_EXIST 1
#define CONTOUR_RC_NO_EXIST 2

static int created;

int ContourPolygonsCreate(void)
{
    if (created)
        return CONTOUR_RC_EXIST;
    created = 1;
    return CONTOUR_RC_OK;
}

int ContourPolygonsDelete(void)
{
    if (!created)
        return CONTOUR_RC_NO_EXIST;
    created = 0;
    return CONTOUR_RC_OK;
}

int ContourPolygonsGetContoursCount(void)
{
    return 0;
}

int ContourPolygonsGetLineParameter(int index, int *verticesCount, double *value)
{
    (void)index;
    *verticesCount = 0;
    *value = 0;
    return CONTOUR_RC_ERROR;
}

int ContourPolygonsGetLineColorIndex(int index)
{
    (void)index;
    return CONTOUR_RC_ERROR;
}

int ContourPolygonsGetContourVertices(int index, int *verticesCount, double *x, double *y)
{
    (void)index; (void)x; (void)y;
    *verticesCount = 0;
    return CONTOUR_RC_ERROR;
}
