/* Stand-in for the Bematech non-fiscal printer driver (mp2032.dll): keeps the port state and
   appends what is printed (text, cuts, port open/close) to printer-output/bematech.txt under the
   working directory. */
#include <stdio.h>
#include <sys/stat.h>

static int porta_aberta = 0;
static int modelo = 0;
static int taxa = 0;

static void gravar(const char *texto)
{
    FILE *f;
    mkdir("printer-output", 0777);
    f = fopen("printer-output/bematech.txt", "ab");
    if (f == NULL)
        return;
    fputs(texto, f);
    fclose(f);
}

/* Opens the named port (COMn, LPTn, USB, ...): 1 when open, 0 for no name. */
int IniciaPorta(const char *porta)
{
    char linha[300];
    if (porta == NULL || porta[0] == '\0')
        return 0;
    porta_aberta = 1;
    snprintf(linha, sizeof linha, "[porta aberta %s modelo %d taxa %d]\n", porta, modelo, taxa);
    gravar(linha);
    return 1;
}

/* 1 when an open port was closed, 0 when none was open. */
int FechaPorta(void)
{
    if (!porta_aberta)
        return 0;
    porta_aberta = 0;
    gravar("[porta fechada]\n");
    return 1;
}

int ConfiguraModeloImpressora(int m)
{
    modelo = m;
    return 1;
}

int ConfiguraTaxaSerial(int t)
{
    taxa = t;
    return 1;
}

/* 24 = online; 0 = no communication (port closed). */
int Le_Status(void)
{
    return porta_aberta ? 24 : 0;
}

int BematechTX(const char *texto)
{
    if (!porta_aberta || texto == NULL)
        return 0;
    gravar(texto);
    return 1;
}

int AcionaGuilhotina(int modo)
{
    char linha[40];
    if (!porta_aberta)
        return 0;
    snprintf(linha, sizeof linha, "[guilhotina %d]\n", modo);
    gravar(linha);
    return 1;
}
