/* Stand-in for the one Windows GDI call the report printing makes (gdi32.dll is Windows' own, so not here):
   GetDeviceCaps asked for the printer's physical page offsets (PHYSICALOFFSETX/Y). Mono's print graphics already
   measure from the paper's edge, so the offsets are 0. */
int GetDeviceCaps(void *hdc, int index)
{
    (void)hdc; (void)index;
    return 0;
}
