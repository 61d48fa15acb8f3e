/* Stand-in for the Daruma printer framework (DarumaFramework.dll): appends each text sent to the
   dual print call, markup included, to printer-output/daruma.txt under the working directory. */
#include <stdio.h>
#include <string.h>
#include <sys/stat.h>

/* Prints the first tamanho characters of texto, or all of it when tamanho is 0: 1 when written. */
int iImprimirTexto_DUAL_DarumaFramework(const char *texto, int tamanho)
{
    FILE *f;
    size_t n;
    if (texto == NULL)
        return 0;
    n = strlen(texto);
    if (tamanho > 0 && (size_t)tamanho < n)
        n = (size_t)tamanho;
    mkdir("printer-output", 0777);
    f = fopen("printer-output/daruma.txt", "ab");
    if (f == NULL)
        return 0;
    fwrite(texto, 1, n, f);
    fclose(f);
    return 1;
}
