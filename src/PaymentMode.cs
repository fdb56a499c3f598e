// How a customer pays: CustomerBO picks it, the register and the level manager branch on it.
public enum PaymentMode {
	Cash,
	Card
}
