namespace EMRS.DataModel
{
    /// <summary>
    /// 收费项目类别: the one-letter ITEM_CLASS codes of the charge tables; each member's value is its letter.
    /// </summary>
    public enum IHDEnumChargeItemClass
    {
        A = 'A',
        B = 'B',
        C = 'C',
        D = 'D',
        E = 'E',
        F = 'F',
        G = 'G',
        H = 'H',
        I = 'I',
        J = 'J',
        K = 'K',
        L = 'L',
        M = 'M',
        N = 'N',
        O = 'O',
        P = 'P',
        Q = 'Q',
        R = 'R',
        S = 'S',
        T = 'T',
        U = 'U',
        V = 'V',
        W = 'W',
        X = 'X',
        Y = 'Y',
        Z = 'Z'
    }
}
