/*
 * Stand-in for the native KAdminServices library, which can't be had: the one function the
 * program calls, KAdminServics_GetVersionInfo, writes the version of the image engine's
 * stand-in (stubs/VRS) into the caller's buffer. The build compiles this file with gcc into
 * libKAdminServices.so beside the program, where Mono finds it under the name
 * "KAdminServices.dll" that the program imports. VRS_VERSION is given by the build.
 */
#include <stdio.h>

#ifndef VRS_VERSION
#define VRS_VERSION "unknown"
#endif

/* Size of the buffer the caller passes (a StringBuilder of that capacity). */
#define KADMIN_VERSION_BUFFER_SIZE 256

/* The program imports the function with the stdcall convention, which only 32-bit x86 tells apart. */
#if defined(__i386__)
#define KADMIN_CALL __attribute__((stdcall))
#else
#define KADMIN_CALL
#endif

/* Writes the version of the image engine into the buffer. */
void KADMIN_CALL KAdminServics_GetVersionInfo(char *buffer)
{
    snprintf(buffer, KADMIN_VERSION_BUFFER_SIZE, "%s", VRS_VERSION);
}
