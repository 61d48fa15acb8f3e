/*
 * Wraps one SdtTransacoesPendentes_Item as a row of a GXSubfileElement grid with five indexed
 * columns: 0 Cliente (string), 1 Datahora (date-time), 2 Parcelas (short), 3 Valor (decimal) and 4
 * Nrocartoes (short). The GXV90D to GXV90H accessors read and write straight through to the
 * wrapped item, so edits made through the row land in the object passed to setVcolItem. setColumn
 * pushes values into grid cells, converting the date and the decimal to the UI types. setField
 * pulls values back from a cell, or copies them from another row. compareTo orders two rows on a
 * chosen column.
 */
using System ;
using System.Resources ;
using System.Windows.Forms;
using System.Xml.Serialization ;
using com.genexus;
using com.genexus.ui;
using System.Web;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public class subtransacoestefpendentes12 : GXSubfileElement
   {
      /// <summary>
      /// Returns the wrapped item itself rather than a copy, so later edits made through the
      /// accessors show up in the returned object.
      /// </summary>
      public SdtTransacoesPendentes_Item getVcolItem( )
      {
         return VcolItem ;
      }

      public void setVcolItem( SdtTransacoesPendentes_Item value )
      {
         VcolItem = value;
      }

      public String getGXV90D( )
      {
         return VcolItem.gxTpr_Cliente ;
      }

      public void setGXV90D( String value )
      {
         VcolItem.gxTpr_Cliente = value;
      }

      public DateTime getGXV90E( )
      {
         return VcolItem.gxTpr_Datahora ;
      }

      public void setGXV90E( DateTime value )
      {
         VcolItem.gxTpr_Datahora = value;
      }

      public short getGXV90F( )
      {
         return VcolItem.gxTpr_Parcelas ;
      }

      public void setGXV90F( short value )
      {
         VcolItem.gxTpr_Parcelas = value;
      }

      public decimal getGXV90G( )
      {
         return VcolItem.gxTpr_Valor ;
      }

      public void setGXV90G( decimal value )
      {
         VcolItem.gxTpr_Valor = value;
      }

      public short getGXV90H( )
      {
         return VcolItem.gxTpr_Nrocartoes ;
      }

      public void setGXV90H( short value )
      {
         VcolItem.gxTpr_Nrocartoes = value;
      }

      public override void clear( )
      {
         // Replaces the wrapped item with a new one instead of resetting it, so an item obtained
         // earlier through getVcolItem keeps its values.
         VcolItem = new SdtTransacoesPendentes_Item();
      }

      /// <summary>
      /// Returns a negative, zero or positive value as this row sorts before, with or after element
      /// on that column; an index outside 0..4 compares equal. The cast throws InvalidCastException
      /// if element is a different subfile row type.
      /// </summary>
      public override int compareTo( GXSubfileElement element ,
                                     int column )
      {
         switch ( column )
         {
            case 0 :
               // String.CompareTo ranks any string above null, so a null Cliente in element sorts
               // first, while a null Cliente on this row throws.
               return getGXV90D().CompareTo(((subtransacoestefpendentes12)element).getGXV90D());
            case 1 :
               // Both dates are converted to the UI date type first, then compared with datecmp.
               return GXutil.datecmp( GeneXus.Windows.GxConvert.AnyDateToJDate(getGXV90E()) , GeneXus.Windows.GxConvert.AnyDateToJDate(((subtransacoestefpendentes12)element).getGXV90E()) );
            case 2 :
               // Compared explicitly to give 1, -1 or 0; for example, 3 parcels against 6 returns
               // -1.
               if (getGXV90F( )> ((subtransacoestefpendentes12)element).getGXV90F( )) return 1 ;
               if (getGXV90F( )< ((subtransacoestefpendentes12)element).getGXV90F( )) return -1 ;
               return 0;
            case 3 :
               if (getGXV90G( )> ((subtransacoestefpendentes12)element).getGXV90G( )) return 1 ;
               if (getGXV90G( )< ((subtransacoestefpendentes12)element).getGXV90G( )) return -1 ;
               return 0;
            case 4 :
               if (getGXV90H( )> ((subtransacoestefpendentes12)element).getGXV90H( )) return 1 ;
               if (getGXV90H( )< ((subtransacoestefpendentes12)element).getGXV90H( )) return -1 ;
               return 0;
         }
         return 0 ;
      }

      /// <summary>
      /// A row is empty only when all five fields hold their defaults: empty Cliente,
      /// DateTime.MinValue, and zero for the three numbers. A Valor of 0.01 alone makes the row
      /// non-empty.
      /// </summary>
      public override bool isEmpty( )
      {
         return (  StringUtil.StrCmp(getGXV90D(), "")==0 &&  getGXV90E()==DateTime.MinValue &&  getGXV90F()==0 &&  getGXV90G()==0 &&  getGXV90H()==0) ;
      }

      /// <summary>
      /// Applies the same test as isEmpty.
      /// </summary>
      public bool isRealEmpty( )
      {
         return (  StringUtil.StrCmp(getGXV90D(), "")==0 &&  getGXV90E()==DateTime.MinValue &&  getGXV90F()==0 &&  getGXV90G()==0 &&  getGXV90H()==0) ;
      }

      /// <summary>
      /// A field index outside 0..4 leaves the cell untouched.
      /// </summary>
      public override void setColumn( GXComponent cell ,
                                      int field )
      {
         switch ( field )
         {
            case 0 :
               cell.setValue(getGXV90D());
               break;
            case 1 :
               cell.setValue(GeneXus.Windows.GxConvert.AnyDateToJDate(getGXV90E()));
               break;
            case 2 :
               cell.setValue(getGXV90F());
               break;
            case 3 :
               cell.setValue(GeneXus.Windows.GxConvert.AnyDecimalToJDecimal(getGXV90G()));
               break;
            case 4 :
               cell.setValue(getGXV90H());
               break;
         }
      }

      /// <summary>
      /// Returns an empty string for every index.
      /// </summary>
      public override String getColumn( int field )
      {
         return "";
      }

      /// <summary>
      /// Returns true when the cell's value equals the row's field, and false when they differ or
      /// the index is outside 0..4. Each case casts the cell to that column's UI type.
      /// </summary>
      public bool isFieldChanged( GXComponent cell ,
                                  int field )
      {
         switch ( field )
         {
            case 0 :
               return ( GXutil.strcmp(((GUIObjectString) cell).getValue(), getGXV90D())==0 );
            case 1 :
               // Converts the row's date to the UI date type, then compares it with Equals.
               return ( ((GeneXus.Windows.GUIObjectDatetime) cell).getValue().Equals(GeneXus.Windows.GxConvert.AnyDateToJDate(getGXV90E())) );
            case 2 :
               return ( ((GUIObjectShort) cell).getValue()==getGXV90F() );
            case 3 :
               return ( ((GeneXus.Windows.GUIObjectDecimal2) cell).getValue()==getGXV90G() );
            case 4 :
               return ( ((GUIObjectShort) cell).getValue()==getGXV90H() );
         }
         return false ;
      }

      /// <summary>
      /// Reads the cell through the getter that matches the column's type and writes the value into
      /// the wrapped item, converting the date and the decimal back from the UI types.
      /// </summary>
      public override void setField( int i ,
                                     GXComponent value )
      {
         switch( i )
         {
            case 0 :
               setGXV90D(value.getStringValue());
               break;
            case 1 :
               setGXV90E(GeneXus.Windows.GxConvert.AnyDateToDateTime(value.getDateValue()));
               break;
            case 2 :
               setGXV90F(value.getShortValue());
               break;
            case 3 :
               setGXV90G(GeneXus.Windows.GxConvert.AnyDecimalToDecimal(value.getDecimalValue()));
               break;
            case 4 :
               setGXV90H(value.getShortValue());
               break;
         }
      }

      /// <summary>
      /// Copies one field from another row of this type; both rows then hold the same string
      /// reference for Cliente, while the other fields are value types copied as values.
      /// </summary>
      public override void setField( int i ,
                                     GXSubfileElement element )
      {
         switch( i )
         {
            case 0 :
               setGXV90D(((subtransacoestefpendentes12)element).getGXV90D());
               break;
            case 1 :
               setGXV90E(((subtransacoestefpendentes12)element).getGXV90E());
               break;
            case 2 :
               setGXV90F(((subtransacoestefpendentes12)element).getGXV90F());
               break;
            case 3 :
               setGXV90G(((subtransacoestefpendentes12)element).getGXV90G());
               break;
            case 4 :
               setGXV90H(((subtransacoestefpendentes12)element).getGXV90H());
               break;
         }
      }

      /// <summary>
      /// Starts with a fresh item, so the accessors work even before setVcolItem is called.
      /// </summary>
      private SdtTransacoesPendentes_Item VcolItem=new SdtTransacoesPendentes_Item();

   }
}
