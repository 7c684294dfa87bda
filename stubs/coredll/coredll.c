/*
 * Stand-in for coredll, the system library of the pocket device, which does not exist here.
 * Only CreateProcess is called (frmConvertor.OpenLink starts the browser with it): instead of
 * starting a program it prints the program and the command line that it was asked to start,
 * and reports success. The build compiles it to libcoredll.so beside the program.
 */
#include <stdio.h>
#include <string.h>

struct process_information {
	void *hProcess;
	void *hThread;
	int dwProcessId;
	int dwThreadId;
};

int CreateProcess(const char *imageName, const char *cmdLine, void *processAttributes,
	void *threadAttributes, int inheritHandles, int creationFlags, void *environment,
	void *currentDirectory, void *startupInfo, struct process_information *processInfo)
{
	printf("CreateProcess: %s %s\n", imageName ? imageName : "", cmdLine ? cmdLine : "");
	fflush(stdout);
	if (processInfo)
		memset(processInfo, 0, sizeof *processInfo);
	return 1;
}
