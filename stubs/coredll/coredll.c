/*
 * Stand-in for coredll, the Windows CE system library of the handheld, built as libcoredll.so
 * beside Demo.exe so that Mono finds it for DllImport("coredll") and DllImport("coredll.dll").
 * Only the functions the program imports are here, each working from its arguments:
 * - SystemParametersInfo(SPI_GETOEMINFO): the handheld's OEM info ("WORKABOUT PRO"), or the
 *   text of the environment variable COREDLL_OEMINFO to play another device.
 * - CreateMutex, GetLastError: a named mutex is a lock file under /tmp held with flock until the
 *   process ends, so every other process sees it; the last error is kept per thread.
 * - FindFirstDevice, FindNextDevice, FindClose: the devices are listed in the file named by the
 *   environment variable COREDLL_DEVICES, one a line: device name and driver key, such as
 *   "$device\COM5 Drivers\USB\ClientDrivers\PtxRfidUHF_UsbSerial".
 * - ActivateDeviceEx, DeactivateDevice: a handle for each activated driver key.
 * Strings come as Mono marshals them here: 1-byte chars, and the search pattern as a UTF-16 BSTR.
 */
#include <errno.h>
#include <fcntl.h>
#include <fnmatch.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/file.h>
#include <unistd.h>

#define SPI_GETOEMINFO 0x0102
#define ERROR_INVALID_HANDLE 6
#define ERROR_NO_MORE_FILES 18
#define ERROR_INVALID_PARAMETER 87
#define ERROR_ALREADY_EXISTS 183
#define INVALID_HANDLE_VALUE ((intptr_t)-1)
#define DeviceSearchByDeviceName 1
#define SLOTS 64

typedef struct
{
	uint32_t dwSize;
	intptr_t hDevice;
	intptr_t hParentDevice;
	char szLegacyName[6];
	char szDeviceKey[260];
	char szDeviceName[260];
	char szBusName[260];
} DEVMGR_DEVICE_INFORMATION;

static __thread int last_error;
static char searches[SLOTS][64];	/* pattern of each open search; the oldest slot is taken anew */
static int search_line[SLOTS];		/* the line the search goes on from */
static int searches_made;
static int active[SLOTS];		/* activated drivers */

int GetLastError(void)
{
	return last_error;
}

int SystemParametersInfo(unsigned action, unsigned size, char *buffer, unsigned winini)
{
	const char *info = getenv("COREDLL_OEMINFO");
	if (action != SPI_GETOEMINFO || buffer == NULL || size == 0)
	{
		last_error = ERROR_INVALID_PARAMETER;
		return 0;
	}
	snprintf(buffer, size, "%s", info != NULL ? info : "WORKABOUT PRO");
	last_error = 0;
	return 1;
}

intptr_t CreateMutex(void *attributes, int initial_owner, const char *name)
{
	char path[320], file[256];
	int fd, i;
	snprintf(file, sizeof file, "%s", name != NULL ? name : "");
	for (i = 0; file[i]; i++)
		if (file[i] == '/')
			file[i] = '_';
	snprintf(path, sizeof path, "/tmp/coredll-mutex-%s", file);
	fd = open(path, O_RDWR | O_CREAT, 0666);
	if (fd < 0)
	{
		last_error = errno;
		return 0;
	}
	/* the lock stays while the process lives; another holder makes this an open of the existing one */
	last_error = flock(fd, LOCK_EX | LOCK_NB) == 0 ? 0 : ERROR_ALREADY_EXISTS;
	return fd + 1;
}

/* Fills info with the next listed device from line *line on whose name matches pattern. */
static int next_device(const char *pattern, int *line, DEVMGR_DEVICE_INFORMATION *info)
{
	const char *list = getenv("COREDLL_DEVICES");
	FILE *f = list != NULL ? fopen(list, "r") : NULL;
	char text[600], name[260], key[260];
	const char *shortname;
	int n = 0, found = 0;
	while (f != NULL && !found && fgets(text, sizeof text, f) != NULL)
	{
		if (n++ < *line || sscanf(text, "%259s %259s", name, key) != 2)
			continue;
		shortname = strncmp(name, "$device\\", 8) == 0 ? name + 8 : name;
		if (fnmatch(pattern, shortname, 0) == 0)
		{
			info->szLegacyName[0] = 0;
			info->szBusName[0] = 0;
			snprintf(info->szDeviceKey, 260, "%s", key);
			snprintf(info->szDeviceName, 260, "%s", name);
			info->hDevice = n;
			info->hParentDevice = 0;
			*line = n;
			found = 1;
		}
	}
	if (f != NULL)
		fclose(f);
	last_error = found ? 0 : ERROR_NO_MORE_FILES;
	return found;
}

intptr_t FindFirstDevice(int type, const uint16_t *param, DEVMGR_DEVICE_INFORMATION *info)
{
	int slot = searches_made % SLOTS, i;
	if (type != DeviceSearchByDeviceName || param == NULL || info == NULL || info->dwSize != sizeof *info)
	{
		last_error = ERROR_INVALID_PARAMETER;
		return INVALID_HANDLE_VALUE;
	}
	searches_made++;
	for (i = 0; i < 63 && param[i]; i++)
		searches[slot][i] = (char)param[i];
	searches[slot][i] = 0;
	search_line[slot] = 0;
	if (i == 0 || !next_device(searches[slot], &search_line[slot], info))
	{
		searches[slot][0] = 0;
		return INVALID_HANDLE_VALUE;
	}
	return slot + 1;
}

int FindNextDevice(intptr_t handle, DEVMGR_DEVICE_INFORMATION *info)
{
	if (handle < 1 || handle > SLOTS || !searches[handle - 1][0] || info == NULL)
	{
		last_error = ERROR_INVALID_HANDLE;
		return 0;
	}
	return next_device(searches[handle - 1], &search_line[handle - 1], info);
}

int FindClose(intptr_t handle)
{
	if (handle < 1 || handle > SLOTS || !searches[handle - 1][0])
	{
		last_error = ERROR_INVALID_HANDLE;
		return 0;
	}
	searches[handle - 1][0] = 0;
	last_error = 0;
	return 1;
}

intptr_t ActivateDeviceEx(const char *key, void *entries, unsigned count, void *param)
{
	int slot;
	for (slot = 0; slot < SLOTS && active[slot]; slot++)
		;
	if (key == NULL || key[0] == 0 || slot == SLOTS)
	{
		last_error = ERROR_INVALID_PARAMETER;
		return 0;
	}
	active[slot] = 1;
	last_error = 0;
	return slot + 1;
}

int DeactivateDevice(intptr_t handle)
{
	if (handle < 1 || handle > SLOTS || !active[handle - 1])
	{
		last_error = ERROR_INVALID_HANDLE;
		return 0;
	}
	active[handle - 1] = 0;
	last_error = 0;
	return 1;
}
