/* Stand-in for DPOSDRV.dll, the D-TEF card-terminal driver: the exports that SdtDTEF reaches through DTEF_DLL.DTEF. */
/*
 * Files it uses (Windows paths; the drive C: is the folder "C:" under the working directory,
 * "\" is a separator and a name matches case-insensitively when no exact match exists):
 *   C:\Windows\DPOS.INI     settings read here ("Cupons" = receipt folder, "Numero PDV",
 *                           optional "Empresa" and "Loja"); the driver writes "Mensagem" and
 *                           "MensagemNaoAprovada" into it after every transaction.
 *   C:\DPOS8 or C:\DPOS3x25 install folder; holds DPOSDRV.DAT (the journal: counters and
 *                           transactions, kept across runs) and optionally CARTAO.TXT, the card
 *                           presented to the terminal (PAN, expiry MMAA, holder name, one a line).
 *   <Cupons>\NNNNNN.PPP     receipt of an approved sale (NNNNNN = control number, PPP = PDV),
 *   <Cupons>\RNNNNNN.PPP    its reduced receipt, <Cupons>\ULTIMO.PRN the receipt of an
 *                           administrative function, and the tables fetched by BuscaTabelaDTEF.
 * Status codes: 0 done/approved, 11 not approved (reason in MensagemNaoAprovada),
 *               1 driver not installed (no DPOS.INI or install folder), 2 driver not initialised.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <time.h>
#include <dirent.h>
#include <sys/stat.h>

#define ST_OK 0
#define ST_NAO_INSTALADO 1
#define ST_NAO_INICIALIZADO 2
#define ST_NAO_APROVADA 11
#define MAX_TRN 200
#define VERSAO "DPOSDRV Versao 8.23.01.00"

typedef struct {
    int ctl;            /* D-TEF control number */
    char tipo[4];       /* record type: CCR, CDB, CCV, CCD, CNC */
    char estado;        /* P pending confirmation, C confirmed, D undone, X cancelled later */
    long cents;
    char cupom[7];
    char tipoop[3];
    int parc;
    char data[9];       /* DDMMAAAA */
    char hora[7];       /* HHMMSS */
    char pan[20];
    char venc[5];       /* MMAA */
    int aut;            /* network authorisation */
    long nsurede;       /* network NSU */
    int bandeira;
    int autorizador;
    int produto;
    char datadeb[9];
    long taxa;
    int ctlcanc;        /* for CNC: control number of the cancelled sale */
    char nome[33];
} trn_t;

/* Session state of this process */
static int g_init = 0;
static int g_modo = 0;              /* undo mode set by ConfiguraModoDesfazimento */
static char g_param1021[8] = "";    /* power-failure parameter */
static char g_automacao[64] = "";

/* Journal (DPOSDRV.DAT) */
static int g_ctl = 0;
static long g_nsu = 0;
static trn_t g_trn[MAX_TRN];
static int g_ntrn = 0;

/* Settings from DPOS.INI */
static char g_cupons[512];
static int g_pdv = 1;
static int g_empresa = 1;
static long g_loja = 1;

/* ---------- paths ---------- */

/* Maps a Windows path to this machine: "C:\X\Y" -> "./C:/X/Y", each part matched exactly or,
   failing that, case-insensitively; parts that do not exist are kept as given. */
static void mapear(const char *win, char *out, size_t n)
{
    char tmp[1024];
    const char *p = win;
    strcpy(out, (win[0] == '/') ? "" : ".");
    if (isalpha((unsigned char)p[0]) && p[1] == ':') {
        snprintf(tmp, sizeof tmp, "%c:", toupper((unsigned char)p[0]));
        p += 2;
    } else tmp[0] = 0;
    for (;;) {
        if (tmp[0]) {
            char cand[1024];
            struct stat st;
            snprintf(cand, sizeof cand, "%s/%s", out, tmp);
            if (stat(cand, &st) != 0) {
                DIR *d = opendir(out);
                struct dirent *e;
                if (d) {
                    while ((e = readdir(d)) != NULL)
                        if (strcasecmp(e->d_name, tmp) == 0) { snprintf(cand, sizeof cand, "%s/%s", out, e->d_name); break; }
                    closedir(d);
                }
            }
            snprintf(out, n, "%s", cand);
        }
        while (*p == '\\' || *p == '/') p++;
        if (!*p) break;
        size_t k = 0;
        while (*p && *p != '\\' && *p != '/' && k < sizeof tmp - 1) tmp[k++] = *p++;
        tmp[k] = 0;
    }
}

static int eh_dir(const char *win)
{
    char f[1024]; struct stat st;
    mapear(win, f, sizeof f);
    return stat(f, &st) == 0 && S_ISDIR(st.st_mode);
}

static int pasta_instalacao(char *win, size_t n)
{
    if (eh_dir("C:\\DPOS8")) { snprintf(win, n, "C:\\DPOS8"); return 1; }
    if (eh_dir("C:\\DPOS3x25")) { snprintf(win, n, "C:\\DPOS3x25"); return 1; }
    return 0;
}

static void juntar(char *out, size_t n, const char *dir, const char *nome)
{
    size_t l = strlen(dir);
    snprintf(out, n, "%s%s%s", dir, (l && (dir[l-1] == '\\' || dir[l-1] == '/')) ? "" : "\\", nome);
}

static int gravar_arquivo(const char *win, const char *texto)
{
    char f[1024];
    mapear(win, f, sizeof f);
    FILE *fp = fopen(f, "wb");
    if (!fp) return -1;
    fputs(texto, fp);
    fclose(fp);
    return 0;
}

static void aparar(char *s)
{
    size_t l = strlen(s);
    while (l && isspace((unsigned char)s[l-1])) s[--l] = 0;
    size_t i = 0;
    while (s[i] && isspace((unsigned char)s[i])) i++;
    if (i) memmove(s, s + i, strlen(s + i) + 1);
}

/* ---------- DPOS.INI ---------- */

static int ler_ini(void)
{
    char f[1024], linha[512];
    mapear("C:\\Windows\\DPOS.INI", f, sizeof f);
    FILE *fp = fopen(f, "rb");
    if (!fp) return -1;
    strcpy(g_cupons, "C:\\");
    g_pdv = 1; g_empresa = 1; g_loja = 1;
    while (fgets(linha, sizeof linha, fp)) {
        char *eq = strchr(linha, '=');
        if (!eq) continue;
        *eq = 0;
        char *chave = linha, *valor = eq + 1;
        aparar(chave); aparar(valor);
        if (strcasecmp(chave, "cupons") == 0 && *valor) snprintf(g_cupons, sizeof g_cupons, "%s", valor);
        else if (strcasecmp(chave, "numero pdv") == 0) g_pdv = atoi(valor);
        else if (strcasecmp(chave, "empresa") == 0) g_empresa = atoi(valor);
        else if (strcasecmp(chave, "loja") == 0) g_loja = atol(valor);
    }
    fclose(fp);
    return 0;
}

/* Rewrites the message keys of DPOS.INI, keeping every other line. */
static void mensagens_ini(const char *aprovada, const char *naoaprovada)
{
    char f[1024], linha[512];
    static char texto[65536];
    size_t t = 0;
    mapear("C:\\Windows\\DPOS.INI", f, sizeof f);
    FILE *fp = fopen(f, "rb");
    if (!fp) return;
    texto[0] = 0;
    while (fgets(linha, sizeof linha, fp)) {
        char chave[512];
        char *eq = strchr(linha, '=');
        if (eq) {
            size_t k = (size_t)(eq - linha);
            memcpy(chave, linha, k); chave[k] = 0; aparar(chave);
            if (strcasecmp(chave, "mensagem") == 0 || strcasecmp(chave, "mensagemnaoaprovada") == 0) continue;
        }
        t += (size_t)snprintf(texto + t, sizeof texto - t, "%s", linha);
    }
    fclose(fp);
    if (t && texto[t-1] != '\n') t += (size_t)snprintf(texto + t, sizeof texto - t, "\r\n");
    snprintf(texto + t, sizeof texto - t, "Mensagem=%s\r\nMensagemNaoAprovada=%s\r\n", aprovada, naoaprovada);
    gravar_arquivo("C:\\Windows\\DPOS.INI", texto);
}

/* ---------- journal ---------- */

static int arquivo_diario(char *f, size_t n)
{
    char inst[64], win[512];
    if (!pasta_instalacao(inst, sizeof inst)) return 0;
    juntar(win, sizeof win, inst, "DPOSDRV.DAT");
    mapear(win, f, n);
    return 1;
}

static void campo(char **p, char *dst, size_t n)
{
    char *s = *p ? strsep(p, "|") : NULL;
    snprintf(dst, n, "%s", s ? s : "");
    size_t l = strlen(dst);
    while (l && (dst[l-1] == '\n' || dst[l-1] == '\r')) dst[--l] = 0;
}

static long campo_n(char **p)
{
    char t[32];
    campo(p, t, sizeof t);
    return atol(t);
}

static void carregar(void)
{
    char f[1024], linha[1024];
    g_ctl = 0; g_nsu = 0; g_ntrn = 0;
    if (!arquivo_diario(f, sizeof f)) return;
    FILE *fp = fopen(f, "rb");
    if (!fp) return;
    while (fgets(linha, sizeof linha, fp)) {
        char *p = linha, tag[16];
        campo(&p, tag, sizeof tag);
        if (strcmp(tag, "CONTROLE") == 0) g_ctl = (int)campo_n(&p);
        else if (strcmp(tag, "NSUREDE") == 0) g_nsu = campo_n(&p);
        else if (strcmp(tag, "T") == 0 && g_ntrn < MAX_TRN) {
            trn_t *t = &g_trn[g_ntrn++];
            char e[4];
            memset(t, 0, sizeof *t);
            t->ctl = (int)campo_n(&p);
            campo(&p, t->tipo, sizeof t->tipo);
            campo(&p, e, sizeof e); t->estado = e[0];
            t->cents = campo_n(&p);
            campo(&p, t->cupom, sizeof t->cupom);
            campo(&p, t->tipoop, sizeof t->tipoop);
            t->parc = (int)campo_n(&p);
            campo(&p, t->data, sizeof t->data);
            campo(&p, t->hora, sizeof t->hora);
            campo(&p, t->pan, sizeof t->pan);
            campo(&p, t->venc, sizeof t->venc);
            t->aut = (int)campo_n(&p);
            t->nsurede = campo_n(&p);
            t->bandeira = (int)campo_n(&p);
            t->autorizador = (int)campo_n(&p);
            t->produto = (int)campo_n(&p);
            campo(&p, t->datadeb, sizeof t->datadeb);
            t->taxa = campo_n(&p);
            t->ctlcanc = (int)campo_n(&p);
            campo(&p, t->nome, sizeof t->nome);
        }
    }
    fclose(fp);
}

static void salvar(void)
{
    char f[1024];
    if (!arquivo_diario(f, sizeof f)) return;
    FILE *fp = fopen(f, "wb");
    if (!fp) return;
    fprintf(fp, "CONTROLE|%d\nNSUREDE|%ld\n", g_ctl, g_nsu);
    for (int i = 0; i < g_ntrn; i++) {
        trn_t *t = &g_trn[i];
        fprintf(fp, "T|%d|%s|%c|%ld|%s|%s|%d|%s|%s|%s|%s|%d|%ld|%d|%d|%d|%s|%ld|%d|%s\n",
                t->ctl, t->tipo, t->estado, t->cents, t->cupom, t->tipoop, t->parc, t->data, t->hora,
                t->pan, t->venc, t->aut, t->nsurede, t->bandeira, t->autorizador, t->produto,
                t->datadeb, t->taxa, t->ctlcanc, t->nome);
    }
    fclose(fp);
}

static trn_t *novo_trn(void)
{
    if (g_ntrn == MAX_TRN) { memmove(g_trn, g_trn + 1, sizeof(trn_t) * (MAX_TRN - 1)); g_ntrn--; }
    trn_t *t = &g_trn[g_ntrn++];
    memset(t, 0, sizeof *t);
    return t;
}

static int proximo_controle(void)
{
    g_ctl = g_ctl >= 999999 ? 1 : g_ctl + 1;
    return g_ctl;
}

static trn_t *achar(const char *ctl)
{
    char t[32];
    snprintf(t, sizeof t, "%s", ctl ? ctl : "");
    aparar(t);
    if (!*t) return NULL;
    for (const char *c = t; *c; c++) if (!isdigit((unsigned char)*c)) return NULL;
    int n = atoi(t);
    for (int i = g_ntrn - 1; i >= 0; i--) if (g_trn[i].ctl == n) return &g_trn[i];
    return NULL;
}

/* ---------- tables (codes the driver writes into the log) ---------- */

static const struct { int cod; const char *nome; } BANDEIRAS[] = {
    {1, "VISA"}, {2, "MASTERCARD"}, {3, "AMERICAN EXPRESS"}, {6, "ELO"}, {7, "HIPERCARD"}, {99, "OUTRAS"}};
static const struct { int cod; const char *nome; } REDES[] = {{1, "REDE"}, {2, "CIELO"}, {3, "GETNET"}};
static const struct { int cod; const char *nome; } PRODUTOS[] = {
    {1, "CREDITO A VISTA"}, {2, "CREDITO PARCELADO LOJA"}, {3, "CREDITO PARCELADO ADM"},
    {4, "DEBITO A VISTA"}, {5, "DEBITO PARCELADO"}, {6, "VOUCHER"}, {7, "CREDIARIO"}};
#define N(a) ((int)(sizeof(a) / sizeof((a)[0])))

static const char *nome_bandeira(int c)
{
    for (int i = 0; i < N(BANDEIRAS); i++) if (BANDEIRAS[i].cod == c) return BANDEIRAS[i].nome;
    return "";
}

/* Brand from the card's leading digits. */
static int bandeira_do_cartao(const char *pan)
{
    static const char *elo[] = {"636368", "504175", "5067", "4576", "4011", "6504", "6505", "6516", "6550"};
    for (int i = 0; i < N(elo); i++) if (strncmp(pan, elo[i], strlen(elo[i])) == 0) return 6;
    if (strncmp(pan, "606282", 6) == 0 || strncmp(pan, "3841", 4) == 0) return 7;
    if (strncmp(pan, "34", 2) == 0 || strncmp(pan, "37", 2) == 0) return 3;
    int p4 = atoi((char[5]){pan[0], pan[1], pan[2], pan[3], 0});
    if ((pan[0] == '5' && pan[1] >= '1' && pan[1] <= '5') || (p4 >= 2221 && p4 <= 2720)) return 2;
    if (pan[0] == '4') return 1;
    return 99;
}

/* Network each brand is routed to. */
static int rede_da_bandeira(int b)
{
    return (b == 2 || b == 7) ? 1 : (b == 1 || b == 3 || b == 6) ? 2 : 3;
}

/* ---------- helpers ---------- */

static void preencher(char *buf, const char *valor)
{
    /* Writes into the caller's buffer without passing its length, padding with spaces. */
    if (!buf) return;
    size_t n = strlen(buf), k = strlen(valor);
    for (size_t i = 0; i < n; i++) buf[i] = i < k ? valor[i] : ' ';
}

static int so_digitos(const char *s, long *v)
{
    char t[64];
    snprintf(t, sizeof t, "%s", s ? s : "");
    aparar(t);
    if (!*t) { *v = 0; return 1; }
    for (char *c = t; *c; c++) if (!isdigit((unsigned char)*c)) return 0;
    *v = atol(t);
    return 1;
}

static void agora(char *data, char *hora)
{
    time_t t = time(NULL);
    struct tm *tm = localtime(&t);
    strftime(data, 9, "%d%m%Y", tm);
    strftime(hora, 7, "%H%M%S", tm);
}

static void ler_cartao(trn_t *t)
{
    char inst[64], win[512], f[1024], linha[128];
    time_t now = time(NULL);
    struct tm *tm = localtime(&now);
    strcpy(t->pan, "4111111111111111");
    snprintf(t->venc, sizeof t->venc, "12%02u", (unsigned)(tm->tm_year + 2) % 100u);
    t->nome[0] = 0;
    if (!pasta_instalacao(inst, sizeof inst)) return;
    juntar(win, sizeof win, inst, "CARTAO.TXT");
    mapear(win, f, sizeof f);
    FILE *fp = fopen(f, "rb");
    if (!fp) return;
    for (int i = 0; i < 3 && fgets(linha, sizeof linha, fp); i++) {
        aparar(linha);
        if (i == 0 && *linha) snprintf(t->pan, sizeof t->pan, "%.19s", linha);
        else if (i == 1 && *linha) snprintf(t->venc, sizeof t->venc, "%.4s", linha);
        else if (i == 2) snprintf(t->nome, sizeof t->nome, "%.32s", linha);
    }
    fclose(fp);
}

static int vencido(const char *venc)
{
    if (strlen(venc) != 4) return 0;
    time_t now = time(NULL);
    struct tm *tm = localtime(&now);
    int mm = (venc[0] - '0') * 10 + (venc[1] - '0'), aa = (venc[2] - '0') * 10 + (venc[3] - '0');
    return aa * 100 + mm < (tm->tm_year % 100) * 100 + tm->tm_mon + 1;
}

static void cartao_mascarado(const trn_t *t, char *out)
{
    size_t l = strlen(t->pan);
    strcpy(out, t->pan);
    for (size_t i = 6; i + 4 < l; i++) out[i] = '*';
}

static void nome_arquivo(char *win, size_t n, const char *prefixo, int ctl)
{
    char nome[32];
    snprintf(nome, sizeof nome, "%s%06d.%03d", prefixo, ctl, g_pdv % 1000);
    juntar(win, n, g_cupons, nome);
}

/* ---------- log records ---------- */

static char *ap_s(char *p, const char *s, int w)
{
    int k = (int)strlen(s);
    for (int i = 0; i < w; i++) *p++ = i < k ? s[i] : ' ';
    return p;
}

static char *ap_n(char *p, long v, int w)
{
    char t[40];
    snprintf(t, sizeof t, "%0*ld", w, v);
    return ap_s(p, t + (strlen(t) > (size_t)w ? strlen(t) - (size_t)w : 0), w);
}

static long valor_parcela(const trn_t *t)
{
    return t->parc > 1 ? t->cents / t->parc : 0;
}

/* Standard record: 40-character header, the type's fields from 41, then from 150 the answer
   (response code, network NSU, control number, authorisation, message) and at 248 the
   operator and authoriser codes; 255 characters in all. */
static void registro_padrao(const trn_t *t, char *r)
{
    char cartao[40];
    cartao_mascarado(t, cartao);
    char *p = r;
    p = ap_n(p, g_empresa, 4); p = ap_n(p, g_loja, 6); p = ap_s(p, t->tipo, 3);
    p = ap_s(p, t->data, 8); p = ap_s(p, t->hora, 6);
    int codtrn = !strcmp(t->tipo, "CCR") ? 1 : !strcmp(t->tipo, "CDB") ? 2 : !strcmp(t->tipo, "CCV") ? 3 : !strcmp(t->tipo, "CCD") ? 4 : 5;
    p = ap_n(p, codtrn, 2); p = ap_n(p, g_pdv, 3); p = ap_n(p, 0, 8);
    /* 41 */
    p = ap_s(p, t->cupom, 6); p = ap_n(p, t->cents, 12); p = ap_s(p, "C", 1);
    p = ap_n(p, t->autorizador, 2); p = ap_s(p, cartao, 37);
    /* 99 */
    if (!strcmp(t->tipo, "CCR")) {
        p = ap_s(p, t->venc, 4); p = ap_s(p, t->tipoop, 2); p = ap_n(p, t->parc, 2); p = ap_s(p, "", 10);
        p = ap_n(p, valor_parcela(t), 12); p = ap_n(p, t->taxa, 12); p = ap_s(p, "", 9);
    } else if (!strcmp(t->tipo, "CDB") || !strcmp(t->tipo, "CCD")) {
        p = ap_s(p, t->venc, 4); p = ap_s(p, t->tipoop, 2); p = ap_n(p, t->parc, 2); p = ap_n(p, t->parc > 1 ? 1 : 0, 2);
        p = ap_s(p, t->datadeb, 8); p = ap_n(p, valor_parcela(t), 12);
        if (!strcmp(t->tipo, "CDB")) { p = ap_n(p, t->taxa, 12); p = ap_s(p, "V", 1); p = ap_s(p, "", 8); }
        else p = ap_s(p, "", 21);
    } else if (!strcmp(t->tipo, "CNC")) {
        p = ap_s(p, t->venc, 4); p = ap_s(p, "", 4); p = ap_n(p, t->ctlcanc, 6); p = ap_s(p, "", 37);
    } else {
        p = ap_s(p, "", 51);
    }
    /* 150 */
    p = ap_s(p, "00", 2); p = ap_n(p, t->nsurede, 9); p = ap_n(p, t->ctl, 6); p = ap_n(p, t->aut, 6);
    p = ap_s(p, "", 20);
    /* 193 */
    if (!strcmp(t->tipo, "CCR")) { p = ap_n(p, 0, 12); p = ap_s(p, "", 43); }
    else p = ap_s(p, "", 55);
    /* 248 */
    p = ap_n(p, t->bandeira, 4); p = ap_n(p, t->autorizador, 4);
    *p = 0;
}

/* Extended record (asked with the buffer starting "LOGESTENDIDO"): the 38-character header
   ends with the control number; amounts at 39, 51 and 63, brand and product codes at 75,
   the 15-digit network NSU at 87, third-party and acquirer fields at 102, the SEFAZ brand
   at 166 and the card holder at 170; 201 characters in all. */
static void registro_estendido(const trn_t *t, char *r)
{
    char *p = r;
    int codtrn = !strcmp(t->tipo, "CCR") ? 1 : !strcmp(t->tipo, "CDB") ? 2 : !strcmp(t->tipo, "CCV") ? 3 : !strcmp(t->tipo, "CCD") ? 4 : 5;
    p = ap_n(p, g_empresa, 4); p = ap_n(p, g_loja, 6); p = ap_s(p, t->tipo, 3);
    p = ap_s(p, t->data, 8); p = ap_s(p, t->hora, 6); p = ap_n(p, codtrn, 2); p = ap_n(p, g_pdv, 3);
    p = ap_n(p, t->ctl, 6);
    p = ap_n(p, t->cents, 12); p = ap_n(p, 0, 12); p = ap_n(p, t->cents + t->taxa, 12);
    p = ap_n(p, t->bandeira, 4); p = ap_n(p, t->produto, 4); p = ap_n(p, t->bandeira, 4);
    p = ap_n(p, t->nsurede, 15);
    p = ap_s(p, "", 2); p = ap_s(p, "", 8); p = ap_s(p, "", 8); p = ap_s(p, "", 14); p = ap_s(p, "", 32);
    p = ap_n(p, t->bandeira, 4); p = ap_s(p, t->nome, 32);
    *p = 0;
}

/* ---------- receipts ---------- */

static void comprovante(const trn_t *t, const char *titulo, char *txt, size_t n, int reduzido)
{
    char cartao[40];
    size_t k = 0;
    cartao_mascarado(t, cartao);
#define L(...) k += (size_t)snprintf(txt + k, n - k, __VA_ARGS__)
    if (reduzido) {
        L("%s %s %s R$ %ld,%02ld\r\n", titulo, nome_bandeira(t->bandeira), cartao + (strlen(cartao) > 4 ? strlen(cartao) - 4 : 0), t->cents / 100, t->cents % 100);
        L("AUT: %06d  (NSU D-TEF   : %06d)\r\n", t->aut, t->ctl);
        return;
    }
    L("%s\r\n", g_automacao[0] ? g_automacao : "D-TEF");
    L("%s\r\n", titulo);
    L("%s\r\n", nome_bandeira(t->bandeira));
    L("EMPRESA %04d  LOJA %06ld  PDV %03d\r\n", g_empresa, g_loja, g_pdv);
    L("CARTAO: %s  VENC: %.2s/%.2s\r\n", cartao, t->venc, t->venc + 2);
    if (t->nome[0]) L("PORTADOR: %s\r\n", t->nome);
    L("DATA: %.2s/%.2s/%.4s  HORA: %.2s:%.2s:%.2s\r\n", t->data, t->data + 2, t->data + 4, t->hora, t->hora + 2, t->hora + 4);
    L("CUPOM: %s\r\n", t->cupom);
    if (t->parc > 1) L("PARCELAS: %d\r\n", t->parc);
    if (t->ctlcanc) L("TRANSACAO CANCELADA: %06d\r\n", t->ctlcanc);
    L("VALOR: R$ %ld,%02ld\r\n", t->cents / 100, t->cents % 100);
    L("AUTORIZACAO: %06d  NSU REDE: %09ld\r\n", t->aut, t->nsurede);
    L("(NSU D-TEF   : %06d)\r\n", t->ctl);
    L("TRANSACAO AUTORIZADA\r\n");
#undef L
}

/* ---------- sales ---------- */

static int negar(const char *motivo)
{
    mensagens_ini("", motivo);
    return ST_NAO_APROVADA;
}

static int pronto(void)
{
    if (!g_init) return ST_NAO_INICIALIZADO;
    if (ler_ini() != 0) return ST_NAO_INSTALADO;
    carregar();
    return ST_OK;
}

static int venda(const char *tipo, const char *titulo, const char *valor, const char *cupom, char *ctlbuf,
                 const char *tipoop, const char *parcelas, const char *datadeb, const char *taxa, int produto)
{
    int st = pronto();
    if (st) return st;
    long cents, parc, tx;
    if (!so_digitos(valor, &cents) || cents <= 0) return negar("VALOR INVALIDO");
    if (!so_digitos(parcelas, &parc)) return negar("NUMERO DE PARCELAS INVALIDO");
    if (!so_digitos(taxa, &tx)) return negar("TAXA DE SERVICO INVALIDA");
    trn_t t;
    memset(&t, 0, sizeof t);
    snprintf(t.tipo, sizeof t.tipo, "%s", tipo);
    snprintf(t.tipoop, sizeof t.tipoop, "%s", tipoop);
    t.cents = cents; t.parc = (int)parc; t.taxa = tx; t.produto = produto;
    snprintf(t.cupom, sizeof t.cupom, "%s", cupom ? cupom : "");
    agora(t.data, t.hora);
    snprintf(t.datadeb, sizeof t.datadeb, "%s", datadeb);
    ler_cartao(&t);
    if (vencido(t.venc)) return negar("CARTAO VENCIDO");
    /* Installments: credit AV and debit AV take at most one, FL, FA and PS at least two,
       store credit at least one. */
    int minimo = !strcmp(tipo, "CCD") ? 1 : (!strcmp(tipoop, "FL") || !strcmp(tipoop, "FA") || !strcmp(tipoop, "PS")) ? 2 : 0;
    int maximo = minimo ? 99 : 1;
    if (parc < minimo || parc > maximo) return negar("NUMERO DE PARCELAS INVALIDO");
    long d;
    if (!so_digitos(datadeb, &d) || (d != 0 && strlen(datadeb) != 8)) return negar("DATA DO DEBITO INVALIDA");
    if (d != 0) {
        /* DDMMAAAA compared as AAAAMMDD: a first debit date must fall after today */
        char hoje[9], h[7], a[9], b[9];
        agora(hoje, h);
        snprintf(a, 9, "%.4s%.2s%.2s", datadeb + 4, datadeb + 2, datadeb);
        snprintf(b, 9, "%.4s%.2s%.2s", hoje + 4, hoje + 2, hoje);
        if (strcmp(a, b) <= 0) return negar("DATA DO DEBITO INVALIDA");
    }
    t.bandeira = bandeira_do_cartao(t.pan);
    t.autorizador = rede_da_bandeira(t.bandeira);
    t.ctl = proximo_controle();
    t.nsurede = ++g_nsu;
    t.aut = (int)(((long)t.ctl * 7919L + t.nsurede * 104729L + t.cents) % 1000000L);
    t.estado = 'P';
    char win[512], txt[4096];
    nome_arquivo(win, sizeof win, "", t.ctl);
    comprovante(&t, titulo, txt, sizeof txt, 0);
    gravar_arquivo(win, txt);
    nome_arquivo(win, sizeof win, "R", t.ctl);
    comprovante(&t, titulo, txt, sizeof txt, 1);
    gravar_arquivo(win, txt);
    *novo_trn() = t;
    salvar();
    char msg[64], num[16];
    snprintf(msg, sizeof msg, "TRANSACAO APROVADA - AUT. %06d", t.aut);
    mensagens_ini(msg, "");
    snprintf(num, sizeof num, "%06d", t.ctl);
    preencher(ctlbuf, num);
    return ST_OK;
}

/* ---------- exports ---------- */

int InicializaDPOS(void)
{
    char inst[64], f[1024];
    if (ler_ini() != 0 || !pasta_instalacao(inst, sizeof inst)) return ST_NAO_INSTALADO;
    mapear(g_cupons, f, sizeof f);
    mkdir(f, 0777);
    if (!eh_dir(g_cupons)) return ST_NAO_INSTALADO;
    g_init = 1;
    g_modo = 0;
    g_param1021[0] = 0;
    return ST_OK;
}

int FinalizaDPOS(void)
{
    if (!g_init) return ST_NAO_INICIALIZADO;
    g_init = 0;
    return ST_OK;
}

int ConfiguraDPOS(void)
{
    if (ler_ini() != 0) return ST_NAO_INSTALADO;
    return ST_OK;
}

int VersaoDPOS(char *pVersao)
{
    preencher(pVersao, VERSAO);
    return ST_OK;
}

int IdentificacaoAutomacaoComercial(const char *pNomeAutomacao, const char *pVersaoAutomacao, const char *pReservado)
{
    char n[32], v[32];
    (void)pReservado;
    if (!g_init) return ST_NAO_INICIALIZADO;
    snprintf(n, sizeof n, "%s", pNomeAutomacao ? pNomeAutomacao : ""); aparar(n);
    snprintf(v, sizeof v, "%s", pVersaoAutomacao ? pVersaoAutomacao : ""); aparar(v);
    snprintf(g_automacao, sizeof g_automacao, "%s %s", n, v);
    aparar(g_automacao);
    return ST_OK;
}

int BuscaTabelaDTEF(int iTipoTabela, char *pNumeroControle)
{
    int st = pronto();
    if (st) return st;
    char txt[8192], win[512], num[16];
    size_t k = 0;
    if (iTipoTabela == 1)
        for (int i = 0; i < N(REDES); i++) k += (size_t)snprintf(txt + k, sizeof txt - k, "%02d|%s\r\n", REDES[i].cod, REDES[i].nome);
    else if (iTipoTabela == 2)
        for (int i = 0; i < N(BANDEIRAS); i++) k += (size_t)snprintf(txt + k, sizeof txt - k, "%04d|ADMINISTRADORA %s\r\n", BANDEIRAS[i].cod, BANDEIRAS[i].nome);
    else if (iTipoTabela == 3)
        for (int i = 0; i < N(BANDEIRAS); i++) k += (size_t)snprintf(txt + k, sizeof txt - k, "%04d|%s\r\n", BANDEIRAS[i].cod, BANDEIRAS[i].nome);
    else if (iTipoTabela == 5)
        for (int r = 0; r < N(REDES); r++)
            for (int i = 0; i < N(PRODUTOS); i++)
                k += (size_t)snprintf(txt + k, sizeof txt - k, "%02d|%04d|%s %s\r\n", REDES[r].cod, PRODUTOS[i].cod, REDES[r].nome, PRODUTOS[i].nome);
    else return ST_NAO_APROVADA;
    int ctl = proximo_controle();
    nome_arquivo(win, sizeof win, "", ctl);
    if (gravar_arquivo(win, txt) != 0) return ST_NAO_INSTALADO;
    salvar();
    snprintf(num, sizeof num, "%06d", ctl);
    preencher(pNumeroControle, num);
    return ST_OK;
}

int TransacaoCartaoCreditoCompleta(const char *pValorTransacao, const char *pNumeroCupom, char *pNumeroControle,
                                   const char *pTipoOperacao, const char *pNumeroParcelas, const char *pValorParcela,
                                   const char *pValorTaxaServico, const char *pPermiteAlteracao, const char *pReservado)
{
    (void)pValorParcela; (void)pPermiteAlteracao; (void)pReservado;
    char op[3];
    snprintf(op, sizeof op, "%s", pTipoOperacao ? pTipoOperacao : "");
    if (strcmp(op, "AV") && strcmp(op, "FL") && strcmp(op, "FA")) {
        int st = pronto();
        return st ? st : negar("TIPO DE OPERACAO INVALIDO");
    }
    return venda("CCR", "COMPROVANTE DE CREDITO", pValorTransacao, pNumeroCupom, pNumeroControle, op, pNumeroParcelas,
                 "00000000", pValorTaxaServico, !strcmp(op, "AV") ? 1 : !strcmp(op, "FL") ? 2 : 3);
}

int TransacaoCartaoDebitoCompleta(const char *pValorTransacao, const char *pNumeroCupom, char *pNumeroControle,
                                  const char *pTipoOperacao, const char *pNumeroParcelas, const char *pSequenciaParcela,
                                  const char *pDataDebito, const char *pValorParcela, const char *pValorTaxaServico,
                                  const char *pPermiteAlteracao, const char *pReservado)
{
    (void)pSequenciaParcela; (void)pValorParcela; (void)pPermiteAlteracao; (void)pReservado;
    char op[3];
    snprintf(op, sizeof op, "%s", pTipoOperacao ? pTipoOperacao : "");
    if (strcmp(op, "AV") && strcmp(op, "PS")) {
        int st = pronto();
        return st ? st : negar("TIPO DE OPERACAO INVALIDO");
    }
    return venda("CDB", "COMPROVANTE DE DEBITO", pValorTransacao, pNumeroCupom, pNumeroControle, op, pNumeroParcelas,
                 !strcmp(op, "PS") ? (pDataDebito ? pDataDebito : "") : "00000000", pValorTaxaServico, !strcmp(op, "AV") ? 4 : 5);
}

int TransacaoCartaoVoucherCompleta(const char *pValorTransacao, const char *pNumeroCupom, char *pNumeroControle, const char *pReservado)
{
    (void)pReservado;
    return venda("CCV", "COMPROVANTE DE VOUCHER", pValorTransacao, pNumeroCupom, pNumeroControle, "AV", "", "00000000", "", 6);
}

int TransacaoCartaoCrediarioCompleta(const char *pValorTransacao, const char *pNumeroCupom, char *pNumeroControle,
                                     const char *pNumeroParcelas, const char *pDataParcela1, const char *pValorParcela1,
                                     const char *pValorEntrada, const char *pPermiteAlteracao, const char *pReservado)
{
    (void)pValorParcela1; (void)pValorEntrada; (void)pPermiteAlteracao; (void)pReservado;
    return venda("CCD", "COMPROVANTE DE CREDIARIO", pValorTransacao, pNumeroCupom, pNumeroControle, "FL", pNumeroParcelas,
                 pDataParcela1 ? pDataParcela1 : "00000000", "", 7);
}

/* The administrative function run at the terminal: cancellation of the last confirmed sale.
   Its receipt is ULTIMO.PRN and the control number is not returned in the buffer; it is in the
   receipt and in the log. */
int TransacaoFuncoesAdministrativas(const char *pValorTransacao, const char *pNumeroCupom, char *pNumeroControle, const char *pReservado)
{
    (void)pValorTransacao; (void)pNumeroControle; (void)pReservado;
    int st = pronto();
    if (st) return st;
    trn_t *orig = NULL;
    for (int i = g_ntrn - 1; i >= 0 && !orig; i--)
        if (g_trn[i].estado == 'C' && strcmp(g_trn[i].tipo, "CNC")) orig = &g_trn[i];
    if (!orig) return negar("NAO HA TRANSACAO PARA CANCELAR");
    trn_t t = *orig;
    snprintf(t.tipo, sizeof t.tipo, "CNC");
    snprintf(t.cupom, sizeof t.cupom, "%s", pNumeroCupom ? pNumeroCupom : "");
    agora(t.data, t.hora);
    t.ctlcanc = orig->ctl;
    t.ctl = proximo_controle();
    t.nsurede = ++g_nsu;
    t.aut = (int)(((long)t.ctl * 7919L + t.nsurede * 104729L + t.cents) % 1000000L);
    t.estado = 'P';
    char win[512], txt[4096], msg[64];
    juntar(win, sizeof win, g_cupons, "ULTIMO.PRN");
    comprovante(&t, "COMPROVANTE DE CANCELAMENTO", txt, sizeof txt, 0);
    gravar_arquivo(win, txt);
    *novo_trn() = t;
    salvar();
    snprintf(msg, sizeof msg, "CANCELAMENTO APROVADO - AUT. %06d", t.aut);
    mensagens_ini(msg, "");
    return ST_OK;
}

int TransacaoResgatePremio(const char *pNumeroCupom, char *pNumeroControle)
{
    (void)pNumeroCupom; (void)pNumeroControle;
    int st = pronto();
    return st ? st : negar("PROGRAMA DE FIDELIDADE NAO CONFIGURADO");
}

static int confirmar(const char *ctl, const char *tipo)
{
    int st = pronto();
    if (st) return st;
    trn_t *t = achar(ctl);
    if (!t) return ST_NAO_APROVADA;
    if (tipo ? strcmp(t->tipo, tipo) != 0 : (!strcmp(t->tipo, "CDB") || !strcmp(t->tipo, "CCV"))) return ST_NAO_APROVADA;
    if (t->estado == 'C') return ST_OK;
    if (t->estado != 'P') return ST_NAO_APROVADA;
    t->estado = 'C';
    if (!strcmp(t->tipo, "CNC")) {
        for (int i = 0; i < g_ntrn; i++) if (g_trn[i].ctl == t->ctlcanc && g_trn[i].estado == 'C') g_trn[i].estado = 'X';
    }
    salvar();
    return ST_OK;
}

int ConfirmaCartaoCredito(const char *pNumeroControle) { return confirmar(pNumeroControle, NULL); }
int ConfirmaCartaoDebito(const char *pNumeroControle) { return confirmar(pNumeroControle, "CDB"); }
int ConfirmaCartaoVoucher(const char *pNumeroControle) { return confirmar(pNumeroControle, "CCV"); }

int DesfazCartao(const char *pNumeroControle)
{
    int st = pronto();
    if (st) return st;
    trn_t *t = achar(pNumeroControle);
    if (!t || t->estado == 'C' || t->estado == 'X') return ST_NAO_APROVADA;
    t->estado = 'D';
    salvar();
    return ST_OK;
}

/* Ends the transaction: in undo mode 0, or after the power-failure parameter was set, every
   sale still waiting for confirmation is undone. */
int FinalizaTransacao(void)
{
    int st = pronto();
    if (st) return st;
    if (g_modo == 0 || strcmp(g_param1021, "1") == 0) {
        for (int i = 0; i < g_ntrn; i++) if (g_trn[i].estado == 'P') g_trn[i].estado = 'D';
        salvar();
    }
    g_param1021[0] = 0;
    return ST_OK;
}

int ConfiguraModoDesfazimento(int pModo)
{
    if (!g_init) return ST_NAO_INICIALIZADO;
    if (pModo != 0 && pModo != 1) return ST_NAO_APROVADA;
    g_modo = pModo;
    return ST_OK;
}

int DefineParametroTransacao(int pCodigoParametro, const char *pValorParametro, int pTamanhoParametro)
{
    if (!g_init) return ST_NAO_INICIALIZADO;
    if (pCodigoParametro != 1021 || !pValorParametro || pTamanhoParametro < 0) return ST_NAO_APROVADA;
    int n = pTamanhoParametro < (int)sizeof g_param1021 - 1 ? pTamanhoParametro : (int)sizeof g_param1021 - 1;
    snprintf(g_param1021, sizeof g_param1021, "%.*s", n, pValorParametro);
    return ST_OK;
}

int ObtemLogUltimaTransacao(char *pLogUltimaTransacao)
{
    char r[512];
    carregar();
    ler_ini();
    if (!pLogUltimaTransacao) return ST_NAO_APROVADA;
    int estendido = strncmp(pLogUltimaTransacao, "LOGESTENDIDO", 12) == 0;
    if (g_ntrn == 0) { preencher(pLogUltimaTransacao, ""); return ST_NAO_APROVADA; }
    if (estendido) registro_estendido(&g_trn[g_ntrn - 1], r);
    else registro_padrao(&g_trn[g_ntrn - 1], r);
    preencher(pLogUltimaTransacao, r);
    return ST_OK;
}
