/*
 * Stand-in for coredll.dll, the handheld's system library, which is a device here.
 * It answers the two calls that GARTEBEX.DataExchange's DeviceIdentification makes, from settings
 * in the environment:
 *   COREDLL_PLATFORMTYPE  SystemParametersInfo(SPI_GETPLATFORMTYPE)
 *   COREDLL_OEMINFO       SystemParametersInfo(SPI_GETOEMINFO)
 *   COREDLL_PRODUCTID     KernelIoControl(IOCTL_HAL_GET_PRODUCT_ID), as UTF-16 text
 * A call whose setting is unset fails, as the device's call does when it has no answer.
 * Built by .ci/run and test.sh into libcoredll.so, which Mono loads for "coredll.dll".
 */
#include <stdlib.h>
#include <string.h>

#define SPI_GETPLATFORMTYPE 0x101
#define SPI_GETOEMINFO 0x102
#define IOCTL_HAL_GET_PRODUCT_ID ((0x101 << 16) | (2064 << 2))

int SystemParametersInfo(unsigned int uiAction, unsigned int uiParam, char *pvParam, unsigned int fWinIni)
{
    const char *value = NULL;
    if (uiAction == SPI_GETPLATFORMTYPE)
        value = getenv("COREDLL_PLATFORMTYPE");
    else if (uiAction == SPI_GETOEMINFO)
        value = getenv("COREDLL_OEMINFO");
    if (value == NULL || pvParam == NULL || strlen(value) >= uiParam)
        return 0;
    strcpy(pvParam, value);
    return 1;
}

int KernelIoControl(int dwIoControlCode, void *lpInBuf, int nInBufSize, unsigned char *lpOutBuf,
                    int nOutBufSize, int *lpBytesReturned)
{
    const char *value = getenv("COREDLL_PRODUCTID");
    int length, i;
    if (dwIoControlCode != IOCTL_HAL_GET_PRODUCT_ID || value == NULL || lpOutBuf == NULL)
        return 0;
    length = (int)strlen(value);
    if ((length + 1) * 2 > nOutBufSize)
        return 0;
    for (i = 0; i <= length; i++)
    {
        lpOutBuf[i * 2] = (unsigned char)value[i];
        lpOutBuf[i * 2 + 1] = 0;
    }
    *lpBytesReturned = (length + 1) * 2;
    return 1;
}
