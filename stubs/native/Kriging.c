/* Stand-in for the native Kriging gridding library (which can't be had here), with the calls the program makes: it
   creates and frees the library's one Kriging object at start, before each contour or relief run and at close, and
   cancels a running calculation. The program hands it no data (contours and relief are worked out in C# from Delaunay
   triangles), so there is never a calculation to run or cancel. */
#define KRIGING_RC_OK 0
#define KRIGING_RC_EXIST 1
#define KRIGING_RC_NO_EXIST 2

static int created;

int KrigingCreate(void)
{
    if (created)
        return KRIGING_RC_EXIST;
    created = 1;
    return KRIGING_RC_OK;
}

int KrigingDelete(void)
{
    if (!created)
        return KRIGING_RC_NO_EXIST;
    created = 0;
    return KRIGING_RC_OK;
}

int KrigingCancel(void)
{
    return created ? KRIGING_RC_OK : KRIGING_RC_NO_EXIST;
}
