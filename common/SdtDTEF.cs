/*
 * Holds no fields: each of the twenty methods is a single call into the static DTEF_DLL.DTEF
 * class, with its arguments in the same order. Nothing here checks arguments, retries, or enforces
 * a call order between setup, transactions, confirmation and shutdown. Amounts, counts and dates
 * cross as strings, so the caller does all formatting. Transaction methods receive the control
 * number by ref, while the confirm and undo methods take one by value. This lets a caller pass the
 * value left in the ref buffer on to them.
 */
using System;
using GeneXus.Application;
namespace GeneXus.Programs
{
	/// <summary>
	/// External object over DPOSDRV.dll: each member forwards to the static import of the same
	/// name in DTEF_DLL.DTEF and returns the driver's status unchanged. The ref buffers are handed
	/// through as they are, so the caller keeps pre-sizing them.
	/// </summary>
	public class SdtDTEF
	{
		/// <summary>
		/// The context is not used.
		/// </summary>
		public SdtDTEF( IGxContext context )
		{
		}

		public int inicializadpos( )
		{
			return DTEF_DLL.DTEF.InicializaDPOS();
		}

		public int finalizadpos( )
		{
			return DTEF_DLL.DTEF.FinalizaDPOS();
		}

		public int configuradpos( )
		{
			return DTEF_DLL.DTEF.ConfiguraDPOS();
		}

		/// <summary>
		/// Whatever the import leaves in pVersao replaces the caller's string.
		/// </summary>
		public int versaodpos( ref string pVersao )
		{
			return DTEF_DLL.DTEF.VersaoDPOS(ref pVersao);
		}

		public int identificacaoautomacaocomercial( string pNomeAutomacao ,
		                                            string pVersaoAutomacao ,
		                                            string pReservado )
		{
			return DTEF_DLL.DTEF.IdentificacaoAutomacaoComercial(pNomeAutomacao, pVersaoAutomacao, pReservado);
		}

		/// <summary>
		/// iTipoTabela is passed without any range check here.
		/// </summary>
		public int buscatabeladtef( int iTipoTabela ,
		                            ref string pNumeroControle )
		{
			return DTEF_DLL.DTEF.BuscaTabelaDTEF(iTipoTabela, ref pNumeroControle);
		}

		public int obtemlogultimatransacao( ref string pLogUltimaTransacao )
		{
			return DTEF_DLL.DTEF.ObtemLogUltimaTransacao(ref pLogUltimaTransacao);
		}

		/// <summary>
		/// The amount and coupon number are strings, so their textual format is fixed by the
		/// caller.
		/// </summary>
		public int transacaofuncoesadministrativas( string pValorTransacao ,
		                                            string pNumeroCupom ,
		                                            ref string pNumeroControle ,
		                                            string pReservado )
		{
			return DTEF_DLL.DTEF.TransacaoFuncoesAdministrativas(pValorTransacao, pNumeroCupom, ref pNumeroControle, pReservado);
		}

		/// <summary>
		/// All nine arguments but the ref one are plain strings, so swapping two of them still
		/// compiles. Keep the order matched to the import's signature.
		/// </summary>
		public int transacaocartaocreditocompleta( string pValorTransacao ,
		                                           string pNumeroCupom ,
		                                           ref string pNumeroControle ,
		                                           string pTipoOperacao ,
		                                           string pNumeroParcelas ,
		                                           string pValorParcela ,
		                                           string pValorTaxaServico ,
		                                           string pPermiteAlteracao ,
		                                           string pReservado )
		{
			return DTEF_DLL.DTEF.TransacaoCartaoCreditoCompleta(pValorTransacao, pNumeroCupom, ref pNumeroControle, pTipoOperacao, pNumeroParcelas, pValorParcela, pValorTaxaServico, pPermiteAlteracao, pReservado);
		}

		/// <summary>
		/// Eleven arguments, ten of them plain strings and in a different layout from the credit
		/// call, with sequence and debit date inserted. Check the order against the import when
		/// editing.
		/// </summary>
		public int transacaocartaodebitocompleta( string pValorTransacao ,
		                                          string pNumeroCupom ,
		                                          ref string pNumeroControle ,
		                                          string pTipoOperacao ,
		                                          string pNumeroParcelas ,
		                                          string pSequenciaParcela ,
		                                          string pDataDebito ,
		                                          string pValorParcela ,
		                                          string pValorTaxaServico ,
		                                          string pPermiteAlteracao ,
		                                          string pReservado )
		{
			return DTEF_DLL.DTEF.TransacaoCartaoDebitoCompleta(pValorTransacao, pNumeroCupom, ref pNumeroControle, pTipoOperacao, pNumeroParcelas, pSequenciaParcela, pDataDebito, pValorParcela, pValorTaxaServico, pPermiteAlteracao, pReservado);
		}

		/// <summary>
		/// Unlike the credit and debit calls, only the amount, coupon and control number are
		/// passed.
		/// </summary>
		public int transacaocartaovouchercompleta( string pValorTransacao ,
		                                           string pNumeroCupom ,
		                                           ref string pNumeroControle ,
		                                           string pReservado )
		{
			return DTEF_DLL.DTEF.TransacaoCartaoVoucherCompleta(pValorTransacao, pNumeroCupom, ref pNumeroControle, pReservado);
		}

		/// <summary>
		/// The first instalment's date and value and the down payment all travel as strings.
		/// </summary>
		public int transacaocartaocrediariocompleta( string pValorTransacao ,
		                                             string pNumeroCupom ,
		                                             ref string pNumeroControle ,
		                                             string pNumeroParcelas ,
		                                             string pDataParcela1 ,
		                                             string pValorParcela1 ,
		                                             string pValorEntrada ,
		                                             string pPermiteAlteracao ,
		                                             string pReservado )
		{
			return DTEF_DLL.DTEF.TransacaoCartaoCrediarioCompleta(pValorTransacao, pNumeroCupom, ref pNumeroControle, pNumeroParcelas, pDataParcela1, pValorParcela1, pValorEntrada, pPermiteAlteracao, pReservado);
		}

		/// <summary>
		/// No amount is passed here, only the coupon number and the control-number buffer.
		/// </summary>
		public int transacaoresgatepremio( string pNumeroCupom ,
		                                   ref string pNumeroControle )
		{
			return DTEF_DLL.DTEF.TransacaoResgatePremio(pNumeroCupom, ref pNumeroControle);
		}

		/// <summary>
		/// Takes the control number by value; nothing is written back.
		/// </summary>
		public int confirmacartaocredito( string pNumeroControle )
		{
			return DTEF_DLL.DTEF.ConfirmaCartaoCredito(pNumeroControle);
		}

		public int confirmacartaodebito( string pNumeroControle )
		{
			return DTEF_DLL.DTEF.ConfirmaCartaoDebito(pNumeroControle);
		}

		public int confirmacartaovoucher( string pNumeroControle )
		{
			return DTEF_DLL.DTEF.ConfirmaCartaoVoucher(pNumeroControle);
		}

		public int finalizatransacao( )
		{
			return DTEF_DLL.DTEF.FinalizaTransacao();
		}

		/// <summary>
		/// pModo is forwarded unchecked.
		/// </summary>
		public int configuramododesfazimento( int pModo )
		{
			return DTEF_DLL.DTEF.ConfiguraModoDesfazimento(pModo);
		}

		/// <summary>
		/// pTamanhoParametro is not derived from pValorParametro here. The caller must keep it
		/// consistent with the value it sends.
		/// </summary>
		public int defineparametrotransacao( int pCodigoParametro ,
		                                     string pValorParametro ,
		                                     int pTamanhoParametro )
		{
			return DTEF_DLL.DTEF.DefineParametroTransacao(pCodigoParametro, pValorParametro, pTamanhoParametro);
		}

		/// <summary>
		/// Takes a control number by value, like the confirm methods.
		/// </summary>
		public int desfazcartao( string pNumeroControle )
		{
			return DTEF_DLL.DTEF.DesfazCartao(pNumeroControle);
		}
	}
}
