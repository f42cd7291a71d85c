/*
 * Plain data classes and two interfaces that a register and a processing client share. Calls go
 * through IProcessingClient. Init reports setup problems into an InitErrorInfo. Pay, PrePay and
 * Cancel each take one PayInfo that holds both the request values and the outcome fields named in
 * its comments. Most calls return ProcessingClientMethodResult. Gift and discount card data travel
 * in their own classes.
 */
using System;
using System.Collections.Generic;

namespace ProcessingClient
{
    /// <summary>
    /// Message starts as an empty string, unlike the string fields in the other classes, which
    /// start as null. Code can read it straight after construction without a null check, until
    /// something assigns null.
    /// </summary>
    public class InitErrorInfo
    {
        public int Code;
        public string Message = "";
    }

    /// <summary>
    /// All fields are public and nothing is checked. Categories is null on a new instance until it
    /// is assigned.
    /// </summary>
    public class GoodItem
    {
        public string Articul;
        public string Name;
        public int Quant;
        public int Price;
        public int Amount;
        public int Discount;
        public int MaxDiscount;
        public string Barcode;
        public List<string> Categories;
    }

    public class PayItem
    {
        /// <summary>
        /// Articul is an int here but a string in GoodItem, so a value cannot be copied from one to
        /// the other without conversion.
        /// </summary>
        public int Articul;
        public int EcrArticul;
        public string Name;
        public int Amount;
        public List<string> Categories;
    }

    /// <summary>
    /// One instance goes into Pay, PrePay or Cancel, so the same object holds the caller's input,
    /// such as Amount and CheckNumber, next to the outcome fields such as Error and RRN.
    /// </summary>
    public class PayInfo
    {
        public int Amount; //сумма (в копейках) не может быть нулем
        public string CardNumber; //номер карты, может быть пустым
        public int KKMNumber; //порядковый номер ККМ на фискальном регистраторе
        public int CheckNumber; //порядковый номер чека ККМ
        public string AuthCode; //код авторизации, получаемый от эквайрингового ПО в случае успешной оплаты. В случае неуспешной оплаты пустой. !Устарело и не используется.
        public string RRN; //Идентификатор связки магазин-банк-транзакция (Retrieval reference number), получаемый от эквайрингового ПО в случае успешной оплаты. В случае неуспешной оплаты пустой.
        /*код (номер) ошибки, при операциях Оплата и Отмена / Возврат: <0 - эквайринг не настроен, Rcp не выполнялась, расчеты не проведены, ККМ готова для продолжения работы;
        0 - операция успешно выполнена.
        >0 – Оплата/возврат не выполнены, нужно отменить чек и повторить операцию заново - эквайринг настроен, но Rcp не выпонялась;
        9997 – неопределённая ошибка – выполнялась только Rcp, пароль был установлен, но результат её выполнения не распознан
        Операция «Отмена/возврат» через пин-пад. ДСО вводит код авторизации. При неуспешной отмене ошибки не будет. Касса, получает initDone и делает X-отчет с проверкой итогов, если ошибки нет – печатает итоговую строку справке, которая пришла из эквайринга, если ошибка есть – выводит сообщение с 4-значным кодом ошибки*/
        public int Error;
        public string ErrorMsg; //Строка с ошибками
        public string StringForPrint; //Печатная форма для нефискального чека
        public string DisplayMessage; //Сообщение для вывода на дисплей кассы.
        public int DiscountAmount; //Скидка по пред. операции в копейках. При отсутствии скидки 0.
        public int MustCommit; //1 – предодобрение операции выполнено и требуется перевевести её в статус совершенной при помощи transactionConfirmation. 0 – операция уже совершена (дальнейших действий не требуется), операция отменена или требуется ввод судебного кода пользователем.
        public string StringForBuy;
        public int ComissionAmount; //Комиссия на возврат в копейках. Если возврат без комиссии, то 0.
        public int BonusAmount; //Процент бонусов по операции. Если не применимо – 0
        /// <summary>
        /// Goods and Pays are not initialized. A loop over them on a fresh instance must first
        /// check for null or assign a list.
        /// </summary>
        public List<GoodItem> Goods;
        public List<PayItem> Pays;
        public int CardInputType;

        /// <summary>
        /// Only identifying fields are printed. Error, ErrorMsg, print strings and the lists are
        /// left out. Interpolation prints null as empty, so Amount 1500 with a null CardNumber
        /// gives "amount:1500 cardNumber: kkmNumber:0 ...".
        /// </summary>
        public override string ToString() => $"amount:{Amount} cardNumber:{CardNumber} kkmNumber:{KKMNumber} CheckNumber:{CheckNumber} AuthCode:{AuthCode} RRN:{RRN} CardInputType:{CardInputType}";
    }

    public class GiftCardInfo
    {
        public int Amount; //остаток на подарочной карте
        public string CardNumber;
        /// <summary>
        /// ErrorCode is a plain int. The symbolic names in its comment have no numeric values
        /// defined in this code.
        /// </summary>
        public int ErrorCode; //ERR_NO - операция выполнена
                              //ERR_COM – системная ошибка
                              //ERR_PORT_IN_USE – порт уже используется
                              //ERR_PORT_CAN_NOT_OPEN – ошибка открытия порта
                              //ERR_TIMEOUT – ошибка ожидания ответа по порту
                              //ERR_WRONG_RESPONSE - неверный ответ по порту
                              //ERR_USER_CANCEL – отменено пользователем
        public string ErrorMessage; //сообщение об ошибке
        public string StringForPrint; //Печатная форма для нефискального чека.
        public string DisplayMessage; //Сообщение для вывода на дисплей кассы.
    }

    public class DiscountCardInfo
    {
        public int Balance; //баланс бонусов на карте
        public int CheckCount; //не используется
        public int CheckSum; //не используется
        public string CardNumber;
        public int ErrorCode;
        public string ErrorMessage;
        public string StringForPrint; //Печатная форма для нефискального чека.
        public string DisplayMessage; //Сообщение для вывода на дисплей кассы.
        public int Discount;
        public int CardInputType;
        public string AltCardNumber;
        public int AltCardInputType;
        public string ClientName;
        /// <summary>
        /// DateTime is a struct, so an unset birthday reads as DateTime.MinValue, not null.
        /// </summary>
        public DateTime ClientBirhday;
    }

    /// <summary>
    /// Both queries take no arguments and answer with a plain bool, not
    /// ProcessingClientMethodResult.
    /// </summary>
    public interface IInfoGetter
    {
        bool IsPrePayNeeded();
        bool ReadCardOnCashNeeded();
    }

    //возвращаемое значение "Ок/Ошибка" для подавляющих большинство функций
    //краткая информация о возможных причинах неудачного выполнения операции должна содержаться в полях ErrorMsg и/или StringForPrint
    public enum ProcessingClientMethodResult
    {
        /// <summary>
        /// Error is 0, the default value of the enum. An uninitialized ProcessingClientMethodResult
        /// field therefore reads as Error, not Ok.
        /// </summary>
        Error = 0,
        Ok = 1
    }

    public interface IProcessingClient
    {
        //Инициализирует процессинг при использовании какого-то определённого физического устройства.
        //Деинициализируюется счётчиком ссылок. 
        ProcessingClientMethodResult Init(InitErrorInfo errorInfo);
        ProcessingClientMethodResult Done();
        ProcessingClientMethodResult Pay(PayInfo info);
        ProcessingClientMethodResult PrePay(PayInfo info);
        ProcessingClientMethodResult Cancel(PayInfo payInfo);
        /// <summary>
        /// ShowProperties returns bool, unlike the other members, which return
        /// ProcessingClientMethodResult.
        /// </summary>
        bool ShowProperties();
    }
}
