/*
 * Exposes the native DPOSDRV.dll library to managed code through static extern declarations on the
 * DTEF class. Each declaration is bound by DllImport to the native export of the same name.
 * Callers pass text and a few int values. The native code returns a 32-bit status and, through
 * parameters marked VBByRefStr, can write text back into the caller's string. The class holds no
 * fields, so any state between calls lives inside the native library, and the managed side
 * enforces no call order. Two method names are declared twice, as overloads that differ only in
 * which parameters are passed by ref.
 */
using System;

namespace DTEF_DLL
{
    /// <summary>
    /// Holds only extern declarations and adds no checks, conversions or error handling, so each
    /// status code and runtime exception reaches the caller unchanged. The DLL is loaded on the
    /// first call to any member. If it cannot be found, the runtime throws DllNotFoundException. If
    /// a single export is absent, EntryPointNotFoundException is thrown only when that member is
    /// called, not when the class is first touched.
    /// </summary>
    public class DTEF
    {
        /// <summary>
        /// Sets the pattern most members repeat. DllImport gives no CharSet, CallingConvention or
        /// SetLastError, so in-strings go out as null-terminated ANSI copies under the platform
        /// default convention, and Marshal.GetLastWin32Error is not meaningful afterwards. The
        /// VBByRefStr ref string is the only way back: the runtime builds a native buffer from the
        /// caller's string and copies it back on return. The caller therefore pre-sizes
        /// pNumeroControle, for example as a run of spaces long enough for what the driver writes.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoCartaoCredito(string pValorTransacao,
                                                            string pNumeroCupom,
                                                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                            ref string pNumeroControle);
        /// <summary>
        /// Same three-argument shape as the member above: value, then coupon number, then the
        /// writable control buffer. Only pNumeroControle carries data back. Anything the driver
        /// does to the first two arguments affects only the native copies.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoCartaoDebito(string pValorTransacao,
                                                            string pNumeroCupom,
                                                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                            ref string pNumeroControle);
        /// <summary>
        /// Another member of the three-argument family. The Int32 result is the native status; its
        /// codes are defined by the library and are not interpreted anywhere in this class.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoCartaoVoucher(string pValorTransacao,
                                                            string pNumeroCupom,
                                                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                            ref string pNumeroControle);
        /// <summary>
        /// The call is synchronous. The managed side adds no timeout, so the calling thread stays
        /// blocked for as long as the native function keeps control.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoCartaoCrediario(string pValorTransacao,
                                                            string pNumeroCupom,
                                                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                            ref string pNumeroControle);
        /// <summary>
        /// The value is passed as text. Amount formatting, such as digit count or a decimal
        /// separator, must be done by the caller, because the declaration neither converts a
        /// decimal nor validates digits.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoCartaoCreditoIATA(string pValorTransacao,
                                                            string pNumeroCupom,
                                                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                            ref string pNumeroControle);
        /// <summary>
        /// The C# method name is the name looked up in the DLL, because DllImport sets no
        /// EntryPoint. Renaming this method therefore breaks the binding only when it is first
        /// called, not at compile time.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoCartaoPrivateLabel(string pValorTransacao,
                                                            string pNumeroCupom,
                                                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                            ref string pNumeroControle);
        /// <summary>
        /// A null for either in-string reaches the native side as a null pointer rather than an
        /// empty string. What the driver does with that is decided in native code.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoSaqueRedecard(string pValorTransacao,
                                                            string pNumeroCupom,
                                                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                            ref string pNumeroControle);
        /// <summary>
        /// Takes only two arguments, and pNumeroControle is a plain string here. The control number
        /// is input only: the caller supplies it and gets back nothing but the status.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 EstornoPreAutorizacaoRedecard(string pValorTransacao,
                                                            string pNumeroControle);
        /// <summary>
        /// Three-argument shape with the writable control buffer last. The caller must size the
        /// buffer before the call, since the marshaler copies back only what fits in the buffer
        /// built from the string passed in.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoSimulacaoPrivateLabel(string pValorTransacao,
                                                            string pNumeroCupom,
                                                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                            ref string pNumeroControle);
        /// <summary>
        /// The extra spacing in the parameter list has no effect. This is the same pattern:
        /// pValorTransacao and pNumeroCupom go in, and the control buffer is written back.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoPagamentoPrivateLabel(string pValorTransacao,
                                                            string  pNumeroCupom,
                                                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                             ref string pNumeroControle) ;
        
        /// <summary>
        /// Takes two separate amounts, pValorCompra then pValorSaque, before the coupon number. All
        /// are strings, so swapping the two amounts compiles and reaches the driver unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoCartaoCompraSaque(string pValorCompra,
                                                               string pValorSaque,
                                                               string pNumeroCupom,
                                                               [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                               ref string pNumeroControle);
         
         /// <summary>
         /// Extends the member above with a trailing pPermiteAlteracao string after the control
         /// buffer. The writable argument is fourth of five here, so positional calls must keep it
         /// in that slot.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
         public static extern System.Int32 TransacaoCartaoCompraSaqueCompleta(string pValorCompra,
                                                               string pValorSaque,
                                                               string pNumeroCupom,
                                                               [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                               ref string pNumeroControle,
                                                               string pPermiteAlteracao);

        /// <summary>
        /// Uses the standard three-argument layout. Nothing in this class links a control number
        /// returned here to any later call; the caller keeps that value if it needs it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")] 
        public static extern System.Int32 TransacaoCDC1MIN(string pValorTransacao,
                                                            string pNumeroCupom,
                                                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                            ref string pNumeroControle);

        /// <summary>
        /// Three-argument form whose writable buffer comes last. The value and coupon strings are
        /// copied in and not read back.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")] 
        public static extern System.Int32 TransacaoSIMparcelado(string pValorTransacao,
                                                              string pNumeroCupom,
                                                              [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                              ref string pNumeroControle);
        
        /// <summary>
        /// Takes three in-strings and no buffer, so the status is its only result. Its arguments
        /// are copied to native memory for the duration of the call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 IdentificacaoAutomacaoComercial(string pNomeAutomacao, 
                                                                        string pVersaoAutomacao,
                                                                        string pReservado);
        /// <summary>
        /// Has a single argument, so the control buffer is both input and output. Whatever text the
        /// caller puts in the string is what the driver reads, and its length is the room the
        /// driver has to overwrite it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoInjecaoChaves([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string pNumeroControle);
        
        
        /// <summary>
        /// One-argument form like the one above. The caller's string sets both the incoming control
        /// text and the size of the buffer the driver may fill.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoAcrescimoPreAutorizacao([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                                          ref string pNumeroControle);
        /// <summary>
        /// Another single writable buffer. Because the marshaler copies the buffer back after the
        /// call, the caller's variable holds the driver's text once the method returns.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoConsultaPreAutorizacao([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                                           ref string pNumeroControle);

        /// <summary>
        /// Nine positional arguments with the control number third. Every value is text, so numeric
        /// fields such as installment count and amounts must already be formatted as the driver
        /// expects; nothing here converts them. Argument order is binding, and swapping two string
        /// arguments compiles without error.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoCartaoCreditoCompleta (
                                                     string pValorTransacao,
                                                     string pNumeroCupom,
                                                     [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string pNumeroControle,
                                                     string pTipoOperacao,
                                                     string pNumeroParcelas,
                                                     string pValorParcela,
                                                     string pValorTaxaServico,
                                                     string  pPermiteAlteracao,
                                                     string pReservado);
        
        /// <summary>
        /// Same nine-argument order as TransacaoCartaoCreditoCompleta just above it: the control
        /// buffer is third, followed by six text fields ending in pReservado. One set of argument
        /// values therefore fits both signatures positionally.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoCartaoPrivateLabelCompleta(
                                                        string  pValorTransacao, 
                                                        string  pNumeroCupom, 
                                                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                        ref string  pNumeroControle, 
                                                        string pTipoOperacao,
                                                        string pNumeroParcelas, 
                                                        string pValorParcela, 
                                                        string pValorTaxaServico, 
                                                        string pPermiteAlteracao,
                                                        string pReservado);

        /// <summary>
        /// Takes eleven arguments. Compared with the nine-argument credit form, it inserts
        /// pSequenciaParcela and pDataDebito between pNumeroParcelas and pValorParcela. Code
        /// adapted from that call must add them there rather than at the end, or every later field
        /// shifts by two.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoCartaoDebitoCompleta(
                                                     string pValorTransacao,
                                                     string pNumeroCupom,
                                                     [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string pNumeroControle,
                                                     string pTipoOperacao,
                                                     string pNumeroParcelas,
                                                     string pSequenciaParcela,
                                                     string pDataDebito,
                                                     string pValorParcela,
                                                     string pValorTaxaServico,
                                                     string pPermiteAlteracao,
                                                     string pReservado);
         /// <summary>
         /// The shortest Completa form: value, coupon, control buffer and a single pReservado
         /// string that is passed in and not returned.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
         public static extern System.Int32 TransacaoCartaoVoucherCompleta(
                                                     string pValorTransacao,
                                                     string pNumeroCupom,
                                                     [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string pNumeroControle,
                                                     string pReservado);
         /// <summary>
         /// Takes nine arguments with the control buffer third. Unlike the credit and debit
         /// Completa forms it has no pTipoOperacao: pNumeroParcelas follows the buffer directly,
         /// then pDataParcela1, pValorParcela1 and pValorEntrada, all as text.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
         public static extern System.Int32 TransacaoCartaoCrediarioCompleta(string pValorTransacao,
                                                                            string pNumeroCupom,
                                                                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string pNumeroControle,
                                                                            string pNumeroParcelas,
                                                                            string pDataParcela1,
                                                                            string pValorParcela1,
                                                                            string pValorEntrada,
                                                                            string pPermiteAlteracao,
                                                                            string pReservado);
         /// <summary>
         /// Takes the control number as a plain input string, not a buffer. The caller must already
         /// hold that value, and nothing is returned through it.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
         public static extern System.Int32 ConfirmaCartaoCredito(string pNumeroControle);
         
         /// <summary>
         /// Input-only control number with a status result, in the same form as
         /// ConfirmaCartaoCredito.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
         public static extern System.Int32 ConfirmaCartaoDebito(string pNumeroControle);
         
         /// <summary>
         /// Input-only control number; the driver's answer is limited to the Int32 status.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
         public static extern System.Int32 ConfirmaCartaoVoucher(string pNumeroControle);
         
         /// <summary>
         /// Takes a single plain string, so the driver cannot change the caller's control number;
         /// only the status comes back.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
         public static extern System.Int32 TransacaoConfirmacaoPreAutorizacao(string pNumeroControle);
        
         /// <summary>
         /// Takes seven plain strings. pNumeroControle sits third but is not marked VBByRefStr, so
         /// any text the driver might place there stays on the native side. pQuantidadeCheques is
         /// fourth here.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
         public static extern System.Int32 TransacaoCheque(string pValorTransacao,
     	                                                 string pNumeroCupom, 
                                                          string pNumeroControle, 
                                                          string pQuantidadeCheques, 
                                                          string pPeriodicidadeCheques, 
                                                          string pDataPrimeiroCheque, 
                                                          string pCarenciaPrimeiroCheque); 
         
        /// <summary>
        /// Takes twenty-two plain strings, none writable. pQuantidadeCheques moves to ninth place,
        /// after pTipoDocumento and pNumeroDocumento, unlike TransacaoCheque where it is fourth.
        /// Argument lists cannot be carried over between the two by position.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoChequeCompleta(string pValorTransacao, 
		                                                          string pNumeroCupomVenda, 
		                                                          string pNumeroControle, 
		                                                          string pPeriodicidadeCheques, 
		                                                          string pDataPrimeiroCheque, 
		                                                          string pCarenciaPrimeiroCheque, 
		                                                          string pTipoDocumento, 
		                                                          string pNumeroDocumento, 
		                                                          string pQuantidadeCheques, 
		                                                          string pSequenciaCheque, 
		                                                          string pCamaraCompensacao, 
		                                                          string pNumeroBanco, 
		                                                          string pNumeroAgencia, 
		                                                          string pNumeroContaCorrente, 
		                                                          string pNumeroCheque, 
		                                                          string pDataDeposito, 
		                                                          string pValorCheque, 
		                                                          string pDataNascimentoCliente, 
		                                                          string pTelefoneCliente, 
		                                                          string pCMC7, 
		                                                          string pPermiteAlteracao, 
		                                                          string pReservado);
                                                         
         /// <summary>
         /// Takes five plain strings with pNumeroControle last. The query's result can only come
         /// back as the status code, since no argument is writable.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
         public static extern System.Int32 ConsultaChequesGarantidos(string pTipoDocumento, 
                                                                string pNumeroDocumento,         
                                                                string pDataInicialConsulta,
                                                                string pDataFinalConsulta,
                                                                string pNumeroControle);
         /// <summary>
         /// Takes two arguments: the value goes in as text, and the control buffer is read by the
         /// driver and written back.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
         public static extern System.Int32 TransacaoCancelamentoGarantiaCheque(
                                                     string pValorTransacao,
                                                     [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                     ref string pNumeroControle);
	    
         /// <summary>
         /// Places the control buffer last, after five in-strings. pQuantidadeItensTaxaVariavel and
         /// pItensTaxaVariavel are passed separately as text, and nothing here checks that the
         /// count agrees with the items.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
         public static extern System.Int32 TransacaoCartaoFidelidade(
                                                     string pValorTransacao,
                                                     string pNumeroCupom,
                                                     string pCompraPontos,
                                                     string pQuantidadeItensTaxaVariavel,
                                                     string pItensTaxaVariavel,
                                                     [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                     ref string pNumeroControle);
         
         /// <summary>
         /// Input-only control number with only a status returned, like the other Confirma members.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
         public static extern System.Int32 ConfirmaCartaoFidelidade(string pNumeroControle);
        
         /// <summary>
         /// Takes five arguments with the writable buffer last. pTipoBeneficio and pNumeroBeneficio
         /// sit between the value and the coupon, so positional order differs from the common
         /// value-coupon-buffer layout.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
         public static extern System.Int32 TransacaoDebitoBeneficiario(string pValorTransacao,
                                                              string pTipoBeneficio,
                                                              string pNumeroBeneficio,
                                                              string pNumeroCupom,
                                                              [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                              ref string pNumeroControle);
        
         /// <summary>
         /// Takes seven arguments with the buffer fifth. pPermiteAlteracao and pReservado follow it
         /// as plain text, so the buffer is no longer the last argument.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
         public static extern System.Int32 TransacaoDebitoBeneficiarioCompleta(
                                                        string pValorTransacao,
                                                        string pTipoBeneficio,
                                                        string pNumeroBeneficio,
                                                        string pNumeroCupom,
                                                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                        ref string pNumeroControle,
                                                        string pPermiteAlteracao,
                                                        string pReservado);
       
        /// <summary>
        /// Takes a plain control number; nothing is written back to the caller.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")] 
        public static extern System.Int32 ConfirmaDebitoBeneficiario(string pNumeroControle);
       
        /// <summary>
        /// Single writable buffer. The caller's pre-sized string is both the control text sent in
        /// and the space for the reply.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")] 
        public static extern System.Int32 TransacaoPreAutorizacaoCartaoCredito([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                                                ref string pNumeroControle);
        
        /// <summary>
        /// One-argument form in which the control buffer is the only data exchanged besides the
        /// status.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoCancelamentoPagamento([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string pNumeroControle);
        
        /// <summary>
        /// Takes five arguments with the buffer third. The coupon parameter here is
        /// pNumeroCupomVenda, still a plain in-string.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoCancelamentoPagamentoCompleta(string pValorTransacao,
                                                                                  string pNumeroCupomVenda,
                                                                                  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string pNumeroControle,
                                                                                  string pPermiteAlteracao,
                                                                                  string pReservado);
        
        /// <summary>
        /// Single writable buffer; any result text beyond the status arrives through it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoResumoVendas([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                                  ref string pNumeroControle);
        /// <summary>
        /// The attribute and the ref parameter share one line, which is formatting only. It is
        /// still a single pre-sized control buffer.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoConsultaParcelas([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]                                                                     ref string pNumeroControle);
        
        /// <summary>
        /// Takes two arguments: pNumeroCupomVenda comes first, and the writable buffer follows.
        /// There is no value argument.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoConsultaSaldo(string pNumeroCupomVenda,
                                                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
                                                                ref string pNumeroControle);
        /// <summary>
        /// Takes five arguments with the buffer second. pTipoCartao, pPermiteAlteracao and
        /// pReservado follow as in-only text.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoConsultaSaldoCompleta(string pNumeroCupomVenda,
                                                                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                                        ref string pNumeroControle,
                                                                        string pTipoCartao,
                                                                        string pPermiteAlteracao,
                                                                        string pReservado);
        
        /// <summary>
        /// Three-argument layout: value and coupon go in, and the control buffer is written back.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoSaque(string pValorTransacao,
                                                            string pNumeroCupom,
                                                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
                                                            ref string pNumeroControle);
        
        /// <summary>
        /// Takes nine arguments with the buffer third. pTipoTransacao, pPlanoPagamento and
        /// pNumeroParcelas follow as text, and the declaration converts none of them.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoSaqueCompleta(string pValorTransacao,
                                                                    string pNumeroCupom,
                                                                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                                    ref string pNumeroControle,
                                                                    string pTipoTransacao,
                                                                    string pPlanoPagamento,
                                                                    string pNumeroParcelas,
                                                                    string pPermiteAlteracao,
                                                                    string pReservado);

        /// <summary>
        /// Three-argument layout with the control buffer last.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoSimulacaoCrediario(string pValorTransacao,
                                                                         string pNumeroCupom,
                                                                         [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
                                                                         ref string pNumeroControle);
        /// <summary>
        /// Same three-argument layout. The value and coupon are copied in, and only the buffer
        /// returns data.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoConsultaPrivateLabel(string pValorTransacao,
                                                                         string pNumeroCupom,
                                                                         [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
                                                                         ref string pNumeroControle);
        
        /// <summary>
        /// Single writable buffer as the whole interface apart from the status.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoEstatistica([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
                                                                ref string pNumeroControle);
        /// <summary>
        /// Takes five arguments with the buffer third. pMensagemTEF is an in-string, so text the
        /// driver might produce for it does not reach the caller through this parameter.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoTrocoSurpresa(string pValorTransacao,
                                                                  string pNumeroCupom,
                                                                  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
                                                                    ref string pNumeroControle,
                                                                    string pMensagemTEF,
                                                                    string pReservado);
        
        /// <summary>
        /// Takes four arguments with the buffer second. pPlanos is last and plain, so it can only
        /// carry text into the driver, not return plan data.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoConsultaPlanos(string pValorTransacao,
                                                                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
                                                                    ref string pNumeroControle,
                                                                    string pReservado,
                                                                     string pPlanos);

        /// <summary>
        /// Takes eight arguments with the buffer third. pDocEmissor is input only here, unlike
        /// TransacaoConsultaCadastroCPFCompleta, where the same field is writable.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoConsultaCadastroCPF(
                                                        string pValorTransacao,
                                                        string pNumeroCupom,
                                                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                        ref string pNumeroControle,
                                                        string pTipoOperacao, 
                                                        string pDocEmissor, 
                                                        string pPermiteAlteracao, 
                                                        string pReservado);

        /// <summary>
        /// First of two overloads with this name. Here pDocEmissor is a plain string. C# picks this
        /// one when the fifth argument is passed without ref, and both overloads bind to the same
        /// native export.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoDepositoCompleta(
                                                string pValorTransacao,
                                                string pNumeroCupom,
                                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                ref string pNumeroControle,
                                                string pTipoOperacao, 
                                                string pDocEmissor, 
                                                string pDocDestinatario,  
                                                string pPermiteAlteracao, 
                                                string pReservado); 
         
       /// <summary>
       /// First of two overloads. pCodigoPIN and pDocDestinatario are plain in-strings here, so
       /// this form returns nothing through pDocDestinatario. Passing that argument with ref
       /// selects the other declaration.
       /// </summary>
       [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
       public static extern System.Int32 TransacaoSaqueDomesticoCompleta(
                                                    string pValorTransacao,
                                                    string pNumeroCupom,
                                                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                     ref string pNumeroControle,
                                                     string pTipoOperacao, 
                                                     string pCodigoPIN, 
                                                     string pDocDestinatario, 
                                                     string pPermiteAlteracao, 
                                                     string pReservado);
       
       /// <summary>
       /// Takes two writable buffers and no in-only arguments. Each string must be pre-sized on its
       /// own, since the marshaler sizes each native buffer from its own managed string.
       /// </summary>
       [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
       public static extern System.Int32 ConsultaParametrosTeledata([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string pDadosTeledata,
                                                                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string pMensagemOperador);

       
       /// <summary>
       /// Takes no arguments, so the status code is its only output.
       /// </summary>
       [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
       public static extern System.Int32 TransacaoReimpressaoCupom();
       
       /// <summary>
       /// Takes eight plain strings, pNumeroControle and pMensagemOperador among them. Unlike
       /// ConsultaParametrosTeledata, where pMensagemOperador is writable, neither can return text
       /// here.
       /// </summary>
       [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
       public static extern System.Int32 TransacaoFechamento(string pDataMovimento,
                                                             string pQuantidadeVendas,
                                                             string pValorTotalVendas,
                                                             string pQuantidadeVendasCanceladas,
                                                             string pValorTotalVendasCanceladas,
                                                             string pReservado,
                                                             string pNumeroControle,
                                                             string pMensagemOperador);
       
       /// <summary>
       /// Takes no arguments and returns only a status.
       /// </summary>
       [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]       
       public static extern System.Int32 FinalizaTransacao();
        
       /// <summary>
       /// Takes two arguments: pNumeroCartao goes in as text, and the control buffer is written
       /// back.
       /// </summary>
       [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 ExtratoCartaoAutorizadorDirecao(string pNumeroCartao,
                                                                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                                        ref string pNumeroControle);

        /// <summary>
        /// Takes three arguments: value, card number, then the writable buffer.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 RecebimentoAutorizadorDirecao(string pValorTransacao,
                                                                string pNumeroCartao,
                                                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                                ref string pNumeroControle);

        /// <summary>
        /// Same argument shape as RecebimentoAutorizadorDirecao. Only the export name differs, so
        /// calling the wrong one compiles and runs with identical arguments.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 EstornoRecebimentoAutorizadorDirecao(string pValorTransacao,
                                                                        string pNumeroCartao,
                                                                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
                                                                        ref string pNumeroControle);

        /// <summary>
        /// The single writable buffer here is named pDados. The caller sizes it before the call,
        /// and its contents after the call are whatever the driver copied in.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 ObtemInfTransacaoDebitoParcelado([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                                           ref string pDados);
        /// <summary>
        /// pLogUltimaTransacao is the only argument. Its pre-call length sets how much text the
        /// native side has room to return.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 ObtemLogUltimaTransacao([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
                                                                   ref string pLogUltimaTransacao);
 
         /// <summary>
         /// Places the buffer third and a plain pNumeroValeGas last, so that value goes in but is
         /// not read back.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
         public static extern System.Int32  TransacaoeValeGas(string pValorTransacao, 
                                                                string pNumeroCupom,
                                                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                                ref string pNumeroControle, 
                                                                string pNumeroValeGas);

         /// <summary>
         /// Takes two writable buffers, both pre-sized by the caller. Either one may come back
         /// changed.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")] 
         public static extern System.Int32 ConsultaTabelasValeGas([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                                    ref string pNumeroControle, 
                                                                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                                    ref string pMensagemOperador);

         /// <summary>
         /// Single writable control buffer, in the same form as the other one-argument members.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")] 
         public static extern System.Int32 CancelamentoPadrao([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                               ref string pNumeroControle);
         /// <summary>
         /// Same two-buffer shape as ConsultaTabelasValeGas and ConsultaParametrosTeledata.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")] 
         public static extern System.Int32 ConsultaValoresPrePago([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string pNumeroControle, 
                                                                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string pMensagemOperador);

         /// <summary>
         /// Has no value argument: pCodigoArea and pNumeroTelefone go in as text, and the buffer
         /// follows.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
         public static extern System.Int32 TransacaoRecargaCelular(string pCodigoArea,
                                                                   string pNumeroTelefone,
                                                                   [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string pNumeroControle);

         /// <summary>
         /// Five of its seven arguments are writable buffers, while pValorTransacao and
         /// pNumeroCupom are plain. Each of the five strings needs its own pre-sizing, and each may
         /// be overwritten by the driver.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
         public static extern System.Int32 TransacaoPagamentoContasVisanet([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string pTipoConta,
                                                                   [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string pCodigoBarras,
                                                                   [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string pFormaPagamento,
                                                                   [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string pTrilhaCartao,
                                                                   string pValorTransacao,
                                                                   string pNumeroCupom,
                                                                   [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string pNumeroControle);
        
         /// <summary>
         /// Three-argument layout with the control buffer last.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
         public static extern System.Int32 TransacaoCelular(string pValorTransacao, 
                                                             string pNumeroCupom,
                                                             [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                             ref string pNumeroControle);
        
         /// <summary>
         /// Single writable buffer as the only argument.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
         public static extern System.Int32 TransacaoCancelamentoCelular([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                                       ref string pNumeroControle);
         
         /// <summary>
         /// Single writable buffer; the driver's reply text lands in the caller's string.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
         public static extern System.Int32 TransacaoConsultaParcelasCelular([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
                                                                            ref string pNumeroControle);
         
         /// <summary>
         /// Single writable buffer, declared on one line. This changes nothing in how it is
         /// marshaled.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
         public static extern System.Int32 TransacaoConsultaSaldoCelular([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]ref string pNumeroControle);

         /// <summary>
         /// Takes two arguments: the coupon goes in, and the control buffer is written back.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
         public static extern System.Int32 TransacaoResgatePremio(string pNumeroCupom,
                                                                 [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
                                                                 ref string pNumeroControle);
         /// <summary>
         /// Takes four arguments: value, coupon, buffer, then a plain pReservado.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
         public static extern System.Int32 TransacaoFuncoesAdministrativas(string pValorTransacao,
                                                                          string pNumeroCupom,
                                                                         [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
                                                                         ref string pNumeroControle,
                                                                         string pReservado);

        /// <summary>
        /// Takes no arguments. Any setup it performs is held in native state, since the class
        /// stores nothing.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 InicializaDPOS();

        /// <summary>
        /// Takes no arguments and returns only a status. Nothing on the managed side tracks whether
        /// InicializaDPOS ran before it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 FinalizaDPOS();

        /// <summary>
        /// Takes no arguments, so the status code is its only result.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 ConfiguraDPOS();

        /// <summary>
        /// The pVersao buffer receives the version text. It must be pre-sized, or the copy back is
        /// limited to the length of the string passed in.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 VersaoDPOS([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] 
                                                              ref string pVersao);

        /// <summary>
        /// iTipoTabela is passed by value as a 32-bit int. The meaning of each value is defined by
        /// the native library, not here.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 BuscaTabelaDTEF(int iTipoTabela, 
                                                         [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
                                                         ref string pNumeroControle);
        /// <summary>
        /// Three-argument layout with the control buffer last.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoQuitacaoCartaFrete(string pValorTransacao,
                                                                string pNumeroCupom,
                                                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
                                                                ref string pNumeroControle);
        /// <summary>
        /// Takes eight arguments with the buffer third. pNumeroCartaFrete and pQuantidadeChegada
        /// follow as text, with no numeric conversion.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoQuitacaoCartaFreteCompleta(string pValorTransacao,
                                                                               string pNumeroCupom,
                                                                               [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
                                                                               ref string pNumeroControle,
                                                                               string pNumeroCartaFrete,
                                                                               string pQuantidadeChegada,
                                                                               string pPermiteAlteracao,
                                                                               string pReservado);
        /// <summary>
        /// Three-argument layout: value and coupon go in, and the buffer comes back.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoCargaCartao(string pValorTransacao,
                                                               string pNumeroCupom,
                                                               [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
                                                               ref string pNumeroControle);
        /// <summary>
        /// Same signature as TransacaoCargaCartao, so the two are told apart only by export name.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoRecargaCartao(string pValorTransacao,
                                                                string pNumeroCupom,
                                                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
                                                                ref string pNumeroControle);
        /// <summary>
        /// Has two writable buffers, pNumeroControle and pDocEmissor, so both must be pre-sized.
        /// This is the writable counterpart of the pDocEmissor field in
        /// TransacaoConsultaCadastroCPF.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoConsultaCadastroCPFCompleta(string pValorTransacao,
                                                                               string pNumeroCupom,
                                                                               [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
                                                                               ref string pNumeroControle,
                                                                               string pTipoOperacao,
                                                                               [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
                                                                               ref string pDocEmissor,
                                                                               string pPermiteAlteracao, 
                                                                               string pReservado);
        /// <summary>
        /// Second overload of TransacaoDepositoCompleta, with pDocEmissor passed by ref as
        /// VBByRefStr. Calls that write ref on the fifth argument bind here and can read driver
        /// text back from it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoDepositoCompleta(
                                                string pValorTransacao,
                                                string pNumeroCupom,
                                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
                                                ref string pNumeroControle,
                                                string pTipoOperacao, 
                                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
                                                ref string pDocEmissor, 
                                                string pDocDestinatario,  
                                                string pPermiteAlteracao, 
                                                string pReservado);
        /// <summary>
        /// Second overload of TransacaoSaqueDomesticoCompleta, with pDocDestinatario writable.
        /// Writing ref on the sixth argument selects this form, and the string must be pre-sized
        /// like the control buffer.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 TransacaoSaqueDomesticoCompleta(
                                                    string pValorTransacao,
                                                    string pNumeroCupom,
                                                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
                                                     ref string pNumeroControle,
                                                     string pTipoOperacao, 
                                                     string pCodigoPIN, 
                                                     [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
                                                     ref string pDocDestinatario, 
                                                     string pPermiteAlteracao, 
                                                     string pReservado);
        /// <summary>
        /// pModo is passed by value as a 32-bit int. No range is checked here, so any int reaches
        /// the native side.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 ConfiguraModoDesfazimento(int pModo);
        /// <summary>
        /// pTamanhoParametro is supplied by the caller and not derived from pValorParametro. For
        /// example, "1234" passed with 4 keeps them consistent, while "1234" with 10 reaches the
        /// driver exactly as given.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 DefineParametroTransacao(int pCodigoParametro, 
                                                                   string pValorParametro,
                                                                   int pTamanhoParametro);
        /// <summary>
        /// Takes a plain control number and returns only a status; the caller's string is not
        /// changed.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DPOSDRV.dll")]
        public static extern System.Int32 DesfazCartao(string pNumeroControle);
    }
}
