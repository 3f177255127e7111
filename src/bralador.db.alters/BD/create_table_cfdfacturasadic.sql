CREATE TABLE `cfdfacturasadic_tmp`(
  `IdExterno` varchar(50) DEFAULT NULL,
  KEY `IdExterno` (`IdExterno`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci